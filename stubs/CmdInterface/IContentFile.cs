// Stand-in for the CAD host add-in's coupler that switches, reverts and saves model configurations (assembly CmdInterface).
namespace CmdInterface
{
    public interface IContentFile
    {
        bool setConfig(string configurationName, bool bSkipModelUpdate);
        void revertConfig(bool bUpdateModel);
        bool saveActiveConfig(string filePath, bool bMultipleConfiguration, bool bReplaceExisting, bool bUpdateModel);
        /// <summary>The model's file name with its extension.</summary>
        string getTitle();
    }
}
