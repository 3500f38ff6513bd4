namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// Root of the element tree. Leaves such as memory elements and groups of elements share this
    /// API, so callers can navigate the tree by key without knowing which kind they hold.
    /// </summary>
    public abstract class AbstractElement
    {
        protected AbstractElement() { }

        /// <summary>
        /// Only subclasses can set Description and Format. Both stay null unless a subclass
        /// constructor assigns them.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// Format is a .NET numeric format string used when the element's value is displayed.
        /// </summary>
        public string Format { get; protected set; }

        /// <summary>
        /// Adds a child under a key. Only group types support this.
        /// </summary>
        public abstract void Add(string key, AbstractElement element);

        /// <summary>
        /// Removes a child element.
        /// </summary>
        public abstract void Remove(AbstractElement element);

        /// <summary>
        /// Looks up a child by key.
        /// </summary>
        public abstract AbstractElement Find(string key);

    }

    /// <summary>
    /// This base class must be overridden by primitive types, for example all MemoryElements.
    /// Examples of non-primitive or group types are TecElement and TecSubsystem. 
    /// </summary>
    public abstract class PrimitiveElement : AbstractElement
    {
        /// <summary>
        /// Leaf elements have no children, so every tree operation below throws.
        /// </summary>
        protected PrimitiveElement() { }

        /// <summary>
        /// Throws a plain System.Exception rather than a more specific type, so callers must catch
        /// Exception to handle it.
        /// </summary>
        public override void Add(string key, AbstractElement element)
        {
            throw new global::System.Exception("PrimitiveElement.Add is not implemented.");
        }
        /// <summary>
        /// Always throws; a leaf has nothing to remove.
        /// </summary>
        public override void Remove(AbstractElement element)
        {
            throw new global::System.Exception("PrimitiveElement.Remove is not implemented.");
        }
        /// <summary>
        /// Always throws instead of returning null. Calling Find on a leaf is an error, not a miss.
        /// </summary>
        public override AbstractElement Find(string key)
        {
            throw new global::System.Exception("PrimitiveElement.Find is not implemented.");
        }
    }
}
