namespace Toolkit.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A list that serializers (DataContractSerializer, XmlSerializer) write and read as a
    /// sequence of its items.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class XmlSerializableList<T> : List<T>
    {
    }
}
