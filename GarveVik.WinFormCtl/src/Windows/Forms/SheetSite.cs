/*
 * Acts as the ISite for one component on a sheet, reporting design mode and a name, and keeping a
 * per-site key/value store. Requests for IDictionaryService return the site itself; other service
 * requests go to the designer host when one was given, else null. SetComponent attaches the
 * component and, when no name was given, asks the host's INameCreationService for one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace GarveVik.WinFormCtl.Windows.Forms {

    public class SheetSite : ISite, IDictionaryService {

        #region 成员变量定义
        private IComponent component;
        private IDesignerHost host;
        private string name;
        private Hashtable dictionary;
        /// <summary>
        /// No setter exists, so DesignMode always reports true.
        /// </summary>
        private bool designMode = true;
        #endregion

        public SheetSite(IDesignerHost host, string name) {
            this.host = host;
            this.name = name;
        }

        #region ISite 成员
        public IComponent Component {
            get { return component; }
        }

        public IContainer Container {
            get { return null; }
        }

        public bool DesignMode {
            get { return designMode; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region IServiceProvider 成员

        public object GetService(Type serviceType) {
            // This class implements IDictionaryService itself.
            if (serviceType == typeof(IDictionaryService))
                return this;

            if (host != null)
                return host.GetService(serviceType);

            return null;
        }

        #endregion

        #region IDictionaryService 成员

        public object GetKey(object value) {
            if (dictionary != null) {
                // A linear scan by Equals; Hashtable order is not fixed, so when several keys hold
                // equal values, which key is returned is not defined.
                foreach (DictionaryEntry entry in dictionary) {
                    if (Equals(entry.Value, value))
                        return entry.Key;
                }
            }
            return null;
        }

        public object GetValue(object key) {
            if (dictionary != null)
                return dictionary[key];
            return null;
        }

        public void SetValue(object key, object value) {
            // The table is created on first write; storing null removes the key, so GetValue gives
            // null both for removed and for never-set keys.
            if (dictionary == null)
                dictionary = new Hashtable();
            if (value == null)
                dictionary.Remove(key);
            else
                dictionary[key] = value;
        }

        #endregion

        #region
        internal void SetComponent(IComponent component) {
            this.component = component;
            if (name == null) {
                // This path needs a non-null host that supplies an INameCreationService; a name
                // passed to the constructor skips it.
                INameCreationService nameService = (INameCreationService)GetService(typeof(INameCreationService));
                name = nameService.CreateName(host.Container, component.GetType());
            }
        }
        #endregion
    }
}
