/*
 * Pairs an int group number with a name; TruncateCollection.GetEntity finds entries by Group.
 */
namespace Midarel.Entity
{
    public class TruncateEntity
    {
        private int _group;
        private string _name;

        /// <summary>
        /// Starts at group 0 and an empty name, so Name is not null unless a caller sets it to
        /// null.
        /// </summary>
        public TruncateEntity()
        {
            this._group = 0;
            this._name = string.Empty;
        }

        public int Group
        {
            get
            {
                return this._group;
            }
            set
            {
                this._group = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
    }
}
