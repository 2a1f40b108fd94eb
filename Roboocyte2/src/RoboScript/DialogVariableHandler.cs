/*
 * Stores dialog variables by name in a dictionary and lets callers add, replace, read and update
 * them. Enumerating the handler yields the stored DialogVariable objects themselves, not key/value
 * pairs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
namespace RoboScript
{
    public class DialogVariableHandler : IEnumerable
    {
        Dictionary<string, DialogVariable> DialogVariables;
        public DialogVariableHandler()
        {
            DialogVariables = new Dictionary<string, DialogVariable>();
        }
        /// <summary>
        /// A name that is already present has its variable replaced rather than added, so adding a
        /// duplicate never throws.
        /// </summary>
        public void AddVariable(string name, DialogVariable var)
        {
            if (DialogVariables.ContainsKey(name))
            {
                DialogVariables[name] = var;
                return;
            }
            DialogVariables.Add(name, var);
        }
        /// <summary>
        /// Throws KeyNotFoundException if no variable with this name was added first.
        /// </summary>
        public void SetValue(string name, string value)
        {
            DialogVariables[name].value = value;
        }
        public string GetName(string name)
        {
            return DialogVariables[name].name;
        }
        /// <summary>
        /// The getter throws for an unknown name. The setter adds or replaces, like AddVariable.
        /// </summary>
        public DialogVariable this[string name]
        {
            get
            {
                return DialogVariables[name];
            }
            set
            {
                DialogVariables[name] = value;
            }
        }
        /// <summary>
        /// Items come out in the dictionary's value order, which is not guaranteed to match
        /// insertion order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (DialogVariable var in DialogVariables.Values)
                yield return var;
        }
    }
}
