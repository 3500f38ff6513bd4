/*
 * Subsystems publish their elements into a shared list through AddElements; derived classes call
 * the base first, then append a DummyElement header and their own elements via Add, which drops
 * null entries.
 */
using Ralvinix.Hops.I2c.Element;
using System;
using System.Collections.Generic;

namespace Ralvinix.Hops.I2c.Subsystem
{
    public abstract class AbstractSubsystem
    {
        protected AbstractSubsystem() { }

        public virtual void AddElements(ref List<PrimitiveElement> list) { }
        protected void Add(PrimitiveElement obj, ref List<PrimitiveElement> list)
        {
            if (obj == null) { return; }
            // An element with an empty description is printed to the console but is still added to
            // the list.
            if (obj.Description == String.Empty)
            {
                Console.WriteLine(obj.ToString());
            }
            list.Add(obj);
        }
        protected void AddDummy(string s, ref List<PrimitiveElement> list)
        {
            Add(new DummyElement(s), ref list);
        }

        public class DummyElement : PrimitiveElement
        {
            public DummyElement(string text)
            {
                Description = text;
            }
        }
    }
}
