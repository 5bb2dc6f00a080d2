/*
 * Fills the FileDialogService slot of the engine dependencies that BootLoader builds; the class
 * keeps no state.
 */
using Sts.Engine;
using System;

namespace Siemens.Sirius.Sts.AppContainer.ExternalDependencies
{
    class FileDialogService : IFileDialogService
    {
        public string GetOpenFilePath(string folderPath, string filter)
        {
            throw new NotImplementedException();
        }

        public string GetSaveFilePath(string folderPath, string filter, string suggestedFileName)
        {
            throw new NotImplementedException();
        }
    }
}
