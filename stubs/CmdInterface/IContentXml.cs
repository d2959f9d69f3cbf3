// Stand-in for the CAD host add-in's coupler that keeps the part-number XML with the model (assembly CmdInterface).
using System.IO;

namespace CmdInterface
{
    public interface IContentXml
    {
        void setMemoryStream(MemoryStream stream);
        /// <summary>Writes the stored document into the stream and leaves it at position 0.</summary>
        void loadPartNumberXml();
        /// <summary>Stores the whole content of the stream with the model.</summary>
        void savePartNumberXml();
    }
}
