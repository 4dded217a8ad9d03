/*
 * Tracks whether the fish tied to one lure should be shown: it is visible only when its lock is
 * open and the lure is owned or the fish has been caught. Ownership is found at construction or,
 * for an unowned lure, by listening to lure updates until its amount turns positive. FishLock and
 * SetCaught feed the other inputs, and each change recomputes visibility through UpdateValue.
 */
namespace Assets.Code.Model.Player
{
    class SingleFishVisibilityModel : BaseUpdatableModel
    {
        private LureModel lureModel;
        private bool isVisible;
        private bool isActive;
        private bool isOwned;
        private bool isCaught;
        private LockModel fishLock;

        public SingleFishVisibilityModel(LureModel lureModel)
        {
            this.lureModel = lureModel;
            lureModel.SetVisibility(this);
            if (lureModel.Amount == 0)
            {
                lureModel.update += OnLureUpdate;
            }
            else
            {
                SetOwned();
            }
        }
        private void OnLureUpdate()
        {
            if (lureModel.Amount > 0)
            {
                // Unsubscribing once owned makes ownership one-way.
                lureModel.update -= OnLureUpdate;
                SetOwned();
            }
        }

        private void SetOwned()
        {
            isOwned = true;
            SetVisible();
        }

        internal void SetCaught()
        {
            isCaught = true;
            SetVisible();
        }

        private void SetActive(bool v)
        {
            isActive = v;
            SetVisible();
        }

        private void SetVisible()
        {
            UpdateValue(ref isVisible, isActive && (isOwned || isCaught));
        }

        public bool IsVisible { get { return isVisible; } }
        public bool IsActive { get { return isActive; } }
        public LockModel FishLock
        {
            get
            {
                return fishLock;
            }
            set
            {
                fishLock = value;
                SetActive(!value.Locked);
            }
        }
    }
}
