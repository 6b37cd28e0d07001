using System;
using Sytebex.Data;
using Sytebex.Data.BO;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.Model.Record
{
    public abstract class AbstractRecord : ObservableObject
    {
        public long Id { get; protected set; }
        public virtual bool IsDirty { get; protected set; }
        public virtual void OverrideDefaultIsDirty(bool isDirty) { IsDirty = isDirty; }

        public virtual bool IsInsertNeeded() { return IsDirty && Id == 0; }

        public bool IsIdAssigned()
        {
            return Id > 0;
        }

        public void LoadDomainObject(object domainObj)
        {
            ApplyDomainToMe(domainObj);
            if (Id == 0)
            {
                throw new DevelopmentException("Id wasn't assigned on LoadDomainObject");
            }
            IsDirty = false;
        }

        public abstract object ProduceDomainFromMe();
        protected abstract void ApplyDomainToMe(object entity);

        public abstract Type GetMappedType();

        public virtual object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            return null;
        }

        public virtual ProjectTreeItem CreateAndSaveNewDomainObject(long parentEntityId)
        {
            return null;
        }

        public virtual string GetDefaultName()
        {
            return "AbstractRecord";
        }

        /// <summary>
        /// Will throw exception raisePropertyChanged for is not a member of type, 
        /// because we sometimes use the same child view model for different properties in different places.
        /// To exclude such exceptions it will crash dev version of application but it will not crash production version.
        /// </summary>
        /// <param name="propertyName"></param>
        public void RaisePropertyChangedOnViewModel(string propertyName)
        {
            #if !DEBUG
                try
                {
                    RaisePropertyChanged(propertyName);
                }
                catch
                {
                }
            #else
                    RaisePropertyChanged(propertyName);
            #endif
        }
        
        public event EventHandler<PropertyChangedOnUiEventArgs> PropertyChangedOnUi;
        public void RaisePropertyChangedOnUi(string propertyName)
        {
            if (PropertyChangedOnUi != null)
            {
                PropertyChangedOnUi(this, new PropertyChangedOnUiEventArgs { PropertyName = propertyName });
            }
        }
    }
}
