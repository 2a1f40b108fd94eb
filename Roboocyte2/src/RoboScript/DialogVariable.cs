/*
 * Holds one named script variable whose value is kept as text. Both constructors fix the type to
 * "int", and GetIntValue parses the text back into a number.
 */
using System;

namespace RoboScript
{
    public class DialogVariable
    {
        public string name;
        public string description;
        public string type;
        public string value;

        public DialogVariable(string name, string description, string value)
        {
            this.name = name;
            this.description = description;
            this.type = "int";
            this.value = value;
        }

        public DialogVariable(string name, string description, int value)
        {
            this.name = name;
            this.type = "int";
            this.description = description;
            this.value = value.ToString();
        }

        public int GetIntValue()
        {
            int val;
            // TryParse leaves val at 0 when the text is null or is not an integer, so "abc" reads
            // as 0.
            Int32.TryParse(value, out val);

            return val;
        }
    }
}
