/*
 * Contract for types that write themselves to a BinaryWriter and read themselves back from a
 * BinaryReader.
 */
using System.IO;

namespace DataUtils
{
    public interface ICustomSerializable
    {
        void Serialize(BinaryWriter br);
        bool Deserialize(BinaryReader br);
    }
}
