/*
 * Holds one entry for a list control: an integer id, a display name, a string value and an
 * optional tag object. All four can be read and set after construction. ToString returns only the
 * name, so a list that shows items by their string form displays the name, while code reads Value
 * or ID from the selected item.
 */
namespace Business
{
    public class ComboBoxItem
    {
        protected int id;
        protected string name;
        protected string _value;
        protected object tag;

        public ComboBoxItem()
        {
        }
        /// <summary>
        /// Leaves tag null; use the four-argument form to attach an object.
        /// </summary>
        public ComboBoxItem(int id, string name, string value)
        {
            this.id = id;
            this.name = name;
            this._value = value;
        }
        public ComboBoxItem(int id, string name, string value, object tag)
        {
            this.id = id;
            this.name = name;
            this._value = value;
            this.tag = tag;
        }
        public int ID
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 显示用的名称
        /// </summary>		
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        /// <summary>
        /// 值
        /// </summary>		
        public string Value
        {
            set { _value = value; }
            get { return _value; }
        }

        public object Tag
        {
            set { tag = value; }
            get { return tag; }
        }
        /// <summary>
        /// Returns null when no name was given, as after the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }
    }
}
