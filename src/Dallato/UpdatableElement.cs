using Assets.Code.Model;
using Assets.Code.View.Elements;

namespace Dallato
{
    /// <summary>
    /// An element that shows its model again whenever the model is set up, signals an update, or
    /// may have changed while the element was disabled. The model's update is listened to only
    /// while the model is attached.
    /// </summary>
    public abstract class UpdatableElement<T> : SetupableElement<T> where T : BaseUpdatableModel
    {
        protected override void OnModelChanged()
        {
            base.OnModelChanged();
            NotifyModelUpdated();
        }

        protected override void OnEnableOldStateLoaded()
        {
            base.OnEnableOldStateLoaded();
            NotifyModelUpdated();
        }

        protected override void OnAttach(T model)
        {
            base.OnAttach(model);
            model.update += OnUpdate;
        }

        protected override void OnDetach(T model)
        {
            model.update -= OnUpdate;
            base.OnDetach(model);
        }

        private void OnUpdate()
        {
            NotifyModelUpdated();
        }

        protected virtual void NotifyModelUpdated()
        {
            OnModelUpdated();
        }

        /// <summary>
        /// Shows the model as it is now.
        /// </summary>
        protected virtual void OnModelUpdated()
        {
        }
    }
}
