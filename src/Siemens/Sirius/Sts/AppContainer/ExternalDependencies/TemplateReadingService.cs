/*
 * One object serves as the engine's Excel, motor and load template reader, filling the
 * TemplateReadingService slot in the dependencies built by BootLoader. It holds only constant
 * sheet names and keeps no per-file state.
 */
using STS_3RW.Presenter.Interface;
using System;
using System.Collections.Generic;

namespace Siemens.Sirius.Sts.AppContainer.ExternalDependencies
{
    class TemplateReadingService : IExcelTemplateReadingService, IMotorTemplateReadingService, ILoadTemplateReadingService
    {

        #region Constants
        private const string VersionSheetName = "STS Version Info";
        private const string DataSheetName = "Projektierungsblatt";
        private const string MotorsListSheetName = "Motors";
        #endregion

        #region IMotorTemplateReadingService Implementation
        public IEnumerable<object> GetMotorData(string filePath)
        {
            throw new NotImplementedException();
        }

        #endregion IMotorTemplateReadingService

        #region ILoadTemplateReadingService Implementation

        public IEnumerable<object> GetLoadData(string filePath)
        {
            throw new NotImplementedException();
        }

        #endregion ILoadTemplateReadingService Implementation

        #region Check Excel installation
        /// <summary>
        /// Returns true on every call, without inspecting the machine.
        /// </summary>
        public bool IsMinimumRequiredExcelInstalled
        {
            get { return true; }
        }
        #endregion Check Excel installation
    }
}
