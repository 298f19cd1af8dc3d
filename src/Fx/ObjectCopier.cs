/*
 * Makes a deep copy by writing an object into memory with DataContractSerializer and reading it
 * back.
 */
namespace Dravadex.Fx
{
    using System.IO;
    using System.Runtime.Serialization;

    internal static class ObjectCopier
    {
        public static T Clone<T>(T obj) where T : class
        {
            var dataContractSerializer = new DataContractSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                dataContractSerializer.WriteObject(ms, obj);
                // Rewinds the stream after writing; otherwise ReadObject would start at the end
                // and find no data.
                ms.Position = 0;
                return (T)dataContractSerializer.ReadObject(ms);
            }
        }
    }
}
