/*
 * Keeps child elements in a dictionary keyed by string, so Add and Find give keyed lookup of
 * nested elements.
 */
using System.Collections.Generic;

namespace Ralvinix.Hops.I2c.Element {

    public class CompositeElement : AbstractElement {
        public override void Add(string key, AbstractElement element) {
            // Dictionary.Add throws on a duplicate key.
            dict.Add(key, element);
        }

        public override void Remove(AbstractElement element) {
            throw new global::System.Exception("CompositeElement.Remove is not implemented.");
        }

        public override AbstractElement Find(string key) {
            // An unknown key gives null rather than an exception.
            if (!dict.ContainsKey(key)) {
                return null;
            }
            return dict[key];
        }


        private Dictionary<string, AbstractElement> dict = new Dictionary<string, AbstractElement>();
    }
}
