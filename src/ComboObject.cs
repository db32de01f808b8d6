/*
 * Pairs a display string with any value, for list controls. ToString returns the display text, so
 * controls showing items by ToString list that text while Value keeps the payload.
 */
namespace Wellebex
{
    public class ComboObject
    {
        object val;
        string display;

        public ComboObject(string display, object myvalue)
        {
            this.display = display;
            val = myvalue;
        }

        public object Value
        {
            get { return val; }
            set { val = value; }
        }

        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public override string ToString()
        {
            return display;
        }
    }
}
