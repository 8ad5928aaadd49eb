/*
 * Converts objects to and from byte arrays with BinaryFormatter. Serializing returns null when the
 * runtime type is not marked serializable. Deserializing attaches a binder for the requested type
 * T, which accepts only T, matched by full name and simple assembly name, and throws
 * SerializationException for any other type name in the stream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DataLink.Shared.Net
{
    public class BinarySerializer
    {
        #region public methods

        public static Byte[] SerializeObject<T>(T instance)
        {
            // This checks the runtime type, not T, and a null instance throws here.
            if (!instance.GetType().IsSerializable)
                return null;

            using (var serializedData = new MemoryStream())
            {
                new BinaryFormatter().Serialize(serializedData, instance);
                return serializedData.ToArray();
            }
        }

        public static T DeserializeObject<T>(Byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                var formatter = new BinaryFormatter();
                formatter.Binder = new ExpectedTypeBinder(typeof(T));
                return (T)formatter.Deserialize(stream);
            }
        }

        #endregion

        #region private types

        private sealed class ExpectedTypeBinder : SerializationBinder
        {
            private readonly Type expectedType;

            public ExpectedTypeBinder(Type expectedType)
            {
                this.expectedType = expectedType;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                var expectedAssemblyName = expectedType.Assembly.GetName().Name;
                // Parsing the name keeps only the simple assembly name, so version, culture and
                // key token are ignored when matching.
                var actualAssemblyName = new AssemblyName(assemblyName).Name;

                if (typeName == expectedType.FullName && actualAssemblyName == expectedAssemblyName)
                    return expectedType;

                throw new SerializationException("Unexpected type in serialized data: " + typeName);
            }
        }

        #endregion
    }
}
