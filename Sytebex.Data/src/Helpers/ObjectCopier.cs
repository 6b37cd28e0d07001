/*
 * Deep-copies an object by writing it with BinaryFormatter into an in-memory stream and reading it
 * back, which yields a separate object graph.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Sytebex.Data.Helpers
{
    public static class ObjectCopier
    {
        public static T CloneThroughSerialization<T>(this T source)
        {
            // The check runs on the declared type T before the null test, so a null source of a
            // non-serializable type still throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                // The stream must be rewound after writing, or Deserialize would start reading at
                // the end.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
