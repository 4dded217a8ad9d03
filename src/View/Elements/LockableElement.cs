using Assets.Code.Model;
using Dallato;

namespace Assets.Code.View.Elements {
    /// <summary>
    /// An updatable element that can be locked, e.g. while an animation plays over it: while locked
    /// it keeps showing what it showed, and on unlocking it shows the model once if the model was
    /// set up or updated in the meantime.
    /// </summary>
    public abstract class LockableElement<T> : UpdatableElement<T> where T : BaseUpdatableModel {
        private bool isLocked;
        private bool updateHeld;

        public void SetLocked(bool isLocked) {
            this.isLocked = isLocked;
            if (!isLocked && updateHeld) {
                updateHeld = false;
                OnModelUpdated();
            }
        }

        public void Unlock() {
            SetLocked(false);
        }

        protected override void NotifyModelUpdated() {
            if (isLocked) {
                updateHeld = true;
                return;
            }
            base.NotifyModelUpdated();
        }
    }
}
