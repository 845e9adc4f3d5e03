/*
 * Implements IDesignerHost over a ServiceContainer that the caller passes in. Service registration
 * and lookup are forwarded to that container, except IContainer, which resolves to the host's own
 * Container where CreateComponent places new components. Transactions are only counted.
 * CreateTransaction raises the opening events and increments the count. On commit or cancel, the
 * nested SheetDesignerTransaction calls CloseTransaction, which raises the closing events and
 * decrements it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace GarveVik.WinFormCtl.Windows.Forms {

    /// <summary>
    /// 表格设计宿主：SheetSite 把服务请求转给它，它再转给构造时传入的 ServiceContainer。
    /// The continuous printing detail form sites its sheet through SheetSite, so the sheet runs
    /// in design mode; this host registers itself as the IDesignerHost service, keeps the
    /// components it creates in its own Container and tracks nested transactions.
    /// </summary>
    public class SheetDesignerHost : IDesignerHost {

        #region 成员变量定义
        private ServiceContainer serviceContainer;
        private Container container;
        private IComponent rootComponent;
        /// <summary>
        /// Nesting depth of open transactions; InTransaction is true while it is above zero. Two
        /// nested CreateTransaction calls give 2, and it returns to 0 only after both close.
        /// </summary>
        private int transactionCount;
        /// <summary>
        /// Set by each CreateTransaction and not restored when an inner transaction closes;
        /// TransactionDescription hides it once no transaction is open.
        /// </summary>
        private string transactionDescription;
        #endregion

        public event EventHandler Activated;
        public event EventHandler Deactivated;
        public event EventHandler LoadComplete;
        public event DesignerTransactionCloseEventHandler TransactionClosed;
        public event DesignerTransactionCloseEventHandler TransactionClosing;
        public event EventHandler TransactionOpened;
        public event EventHandler TransactionOpening;

        public SheetDesignerHost(ServiceContainer serviceContainer) {
            this.serviceContainer = serviceContainer;
            this.container = new Container();
            // ServiceContainer.AddService throws if IDesignerHost is already registered in the
            // supplied container, so each container can back only one host.
            this.serviceContainer.AddService(typeof(IDesignerHost), this);
        }

        #region IDesignerHost 成员
        public IContainer Container {
            get { return container; }
        }

        /// <summary>
        /// Nothing is loaded from a designer file, so the host is never loading.
        /// </summary>
        public bool Loading {
            get { return false; }
        }

        public bool InTransaction {
            get { return transactionCount > 0; }
        }

        public string TransactionDescription {
            get { return InTransaction ? transactionDescription : null; }
        }

        /// <summary>
        /// The first component created through this host.
        /// </summary>
        public IComponent RootComponent {
            get { return rootComponent; }
        }

        public string RootComponentClassName {
            get { return rootComponent == null ? null : rootComponent.GetType().FullName; }
        }

        public void Activate() {
            if (Activated != null)
                Activated(this, EventArgs.Empty);
        }

        public IComponent CreateComponent(Type componentClass) {
            return CreateComponent(componentClass, null);
        }

        public IComponent CreateComponent(Type componentClass, string name) {
            // The type needs a public parameterless constructor and must implement IComponent,
            // otherwise the creation or the cast throws; a name already used in the container
            // makes Add throw.
            IComponent component = (IComponent)Activator.CreateInstance(componentClass);
            container.Add(component, name);
            // Only while no root exists: the first component becomes the root and LoadComplete
            // fires for it.
            if (rootComponent == null) {
                rootComponent = component;
                if (LoadComplete != null)
                    LoadComplete(this, EventArgs.Empty);
            }
            return component;
        }

        public void DestroyComponent(IComponent component) {
            container.Remove(component);
            // Removing the root clears it, so the next CreateComponent makes a new root and raises
            // LoadComplete again.
            if (rootComponent == component)
                rootComponent = null;
            component.Dispose();
        }

        public DesignerTransaction CreateTransaction() {
            return CreateTransaction(null);
        }

        public DesignerTransaction CreateTransaction(string description) {
            // TransactionOpening fires before the count rises and TransactionOpened after, so for
            // an outermost transaction, handlers of the first see InTransaction false.
            if (TransactionOpening != null)
                TransactionOpening(this, EventArgs.Empty);
            transactionCount++;
            transactionDescription = description;
            if (TransactionOpened != null)
                TransactionOpened(this, EventArgs.Empty);
            // The returned transaction calls back into CloseTransaction when committed or
            // cancelled; DesignerTransaction runs OnCommit or OnCancel at most once, so each
            // transaction lowers the count once.
            return new SheetDesignerTransaction(this, description);
        }

        /// <summary>
        /// No designers are attached to the sheet's components.
        /// </summary>
        public IDesigner GetDesigner(IComponent component) {
            return null;
        }

        public Type GetType(string typeName) {
            // Looked up through this host's GetService, so a resolver registered in the supplied
            // container takes precedence over Type.GetType.
            ITypeResolutionService typeResolver = (ITypeResolutionService)GetService(typeof(ITypeResolutionService));
            if (typeResolver != null)
                return typeResolver.GetType(typeName);
            return Type.GetType(typeName);
        }
        #endregion

        #region IServiceContainer 成员
        public void AddService(Type serviceType, object serviceInstance) {
            serviceContainer.AddService(serviceType, serviceInstance);
        }

        public void AddService(Type serviceType, object serviceInstance, bool promote) {
            serviceContainer.AddService(serviceType, serviceInstance, promote);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback) {
            serviceContainer.AddService(serviceType, callback);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) {
            serviceContainer.AddService(serviceType, callback, promote);
        }

        public void RemoveService(Type serviceType) {
            serviceContainer.RemoveService(serviceType);
        }

        public void RemoveService(Type serviceType, bool promote) {
            serviceContainer.RemoveService(serviceType, promote);
        }
        #endregion

        #region IServiceProvider 成员
        public object GetService(Type serviceType) {
            // IContainer is answered from the host's own Container, the one CreateComponent fills,
            // before the supplied container is asked.
            if (serviceType == typeof(IContainer))
                return container;
            return serviceContainer.GetService(serviceType);
        }
        #endregion

        /// <summary>
        /// Called by a transaction when it commits or cancels; the outermost one ends the
        /// host's transaction state.
        /// </summary>
        private void CloseTransaction(bool commit) {
            // LastTransaction is computed before the decrement: with two open, the inner close
            // reports false and the outer true.
            DesignerTransactionCloseEventArgs e = new DesignerTransactionCloseEventArgs(commit, transactionCount == 1);
            if (TransactionClosing != null)
                TransactionClosing(this, e);
            transactionCount--;
            if (TransactionClosed != null)
                TransactionClosed(this, e);
        }

        private class SheetDesignerTransaction : DesignerTransaction {
            private SheetDesignerHost host;

            public SheetDesignerTransaction(SheetDesignerHost host, string description)
                : base(description) {
                this.host = host;
            }

            protected override void OnCancel() {
                host.CloseTransaction(false);
            }

            protected override void OnCommit() {
                host.CloseTransaction(true);
            }
        }
    }
}
