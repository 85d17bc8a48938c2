/*
 * Holds one file path behind a plain get/set property that does no checks.
 */
namespace Cymevio.FileMaster.Main
{
    public class ProjectFile
    {
        private string FFilePath;

        public string FilePath
        {
            get 
            {
                return FFilePath;
            }

            set
            {
                FFilePath = value;
            }
        }
    }
}
