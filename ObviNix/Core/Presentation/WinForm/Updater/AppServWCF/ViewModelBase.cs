using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ViewModelBase", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    [KnownType(typeof(ServiceResponseVM))]
    [KnownType(typeof(AppServiceResponseVM))]
    [KnownType(typeof(GetAppUpdateInfoResponseVM))]
    [KnownType(typeof(SetAppVersionResponseVM))]
    [KnownType(typeof(ServiceRequestVM))]
    [KnownType(typeof(AppServiceRequestVM))]
    [KnownType(typeof(SetAppVersionRequestVM))]
    [KnownType(typeof(GetAppUpdateInfoRequestVM))]
    public class ViewModelBase : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool ActiveField;

        [OptionalField]
        private Int64 EntityIDField;

        #region Serializable Members
        // Implementación de IExtensibleDataObject
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool Active
        {
            get { return ActiveField; }
            set
            {
                if (!ActiveField.Equals(value))
                {
                    ActiveField = value;
                    RaisePropertyChanged("Active");
                }
            }
        }

        [DataMember]
        public Int64 EntityID
        {
            get { return EntityIDField; }
            set
            {
                if (!EntityIDField.Equals(value))
                {
                    EntityIDField = value;
                    RaisePropertyChanged("EntityID");
                }
            }
        }
        #endregion // Serializable Members

        #region View Members
        // Implementación de INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion // View Members
    }
}
