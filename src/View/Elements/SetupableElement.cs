/*
 * Base for view elements bound to a model of type T. Setup stores the model, and the element
 * decides when to call OnModelChanged and when to attach or detach the model around enable,
 * disable and destroy. While the element is not enabled, notification is deferred and delivered in
 * OnEnable; if nothing changed, OnEnableOldStateLoaded runs instead. Attach and Detach pair each
 * OnAttach with one OnDetach for the same model. BeforeMeasure and AfterMeasure bracket a
 * measuring pass, during which notification can be suppressed.
 */
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements {
    public abstract class SetupableElement<T> : MonoBehaviour, ISetupable<T>, VirtualElementListener {

        /// <summary>
        /// When false, Setup, ReloadModel and OnEnable all ignore a null model entirely.
        /// </summary>
        [SerializeField] private bool nullModelAllowed = false;
        [SerializeField] private bool alwaysReloadModel = false;
        [SerializeField] private bool cancelSetupDuringMeasure = false;

        protected T model;
        public T Model => model;

        /// <summary>
        /// Cleared only by a delivered notification, so BeforeFirstSetup runs once, and not for a
        /// notification skipped during a measure.
        /// </summary>
        bool firstModelChanged = true;
        private T attachedModel;
        /// <summary>
        /// Last model passed through NotifyModelChanged; used to tell whether a null Setup is a
        /// real change.
        /// </summary>
        private T lastNotifiedModel;
        private bool enabledNotified = false;
        /// <summary>
        /// Set by each Setup and cleared by each notification. On enable, a non-null model is
        /// re-notified only if a Setup happened since the last notification.
        /// </summary>
        private bool wasSetupSinceNotify = false;
        private bool isDuringMeasure = false;

        public bool IsDuringMeasure => isDuringMeasure;

        public virtual void Setup(T model) {
            if (!ShouldAllowSetupModel(model)) {
                return;
            }
            wasSetupSinceNotify = true;
            var shouldNotify = this.ShouldNotifyOfSetupModel(model);
            this.model = model;
            if (shouldNotify) {
                NotifyModelChanged();
            }
            // Checks activeSelf rather than activeInHierarchy, so an element under an inactive
            // parent still attaches here before its OnEnable has run.
            if (gameObject.activeSelf) {
                Attach();
            }
        }

        /// <summary>
        /// Forces a notification and a reattach with the current model, bypassing the change checks
        /// but still honouring nullModelAllowed.
        /// </summary>
        public void ReloadModel() {
            if (ShouldAllowSetupModel(model)) {
                NotifyModelChanged();
                Attach();
            }
        }

        protected virtual void OnEnable() {
            enabledNotified = true;
            if (ShouldAllowSetupModel(model)) {
                if (ShouldNotifyOfSetupModel(model)) {
                    NotifyModelChanged();
                } else {
                    OnEnableOldStateLoaded();
                }
                Attach();
            }
        }

        protected virtual void OnDisable() {
            enabledNotified = false;
            Detach();
        }

        private void Attach() {
            // Detaching first means a repeated Setup with the same model still yields OnDetach
            // followed by OnAttach.
            Detach();
            if (model != null) {
                attachedModel = model;
                OnAttach(attachedModel);
            }
        }

        private void Detach() {
            // The field is cleared before OnDetach runs, so a Detach reached from inside OnDetach
            // finds nothing and does not recurse.
            if (attachedModel != null) {
                var previouslyAttachedModel = attachedModel;
                attachedModel = default(T);
                OnDetach(previouslyAttachedModel);
            }
        }

        protected virtual void OnDestroy() {
            // Clearing the model first means nothing is left to reattach after the final OnDetach.
            model = default(T);
            Detach();
        }

        private bool ShouldAllowSetupModel(T newModel) {
            if (newModel == null && !nullModelAllowed) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in order: a subclass override wins, then a disabled element defers, then
        /// alwaysReloadModel, then null handling. Example: an enabled element last notified with
        /// model A, then Setup(null) with nullModelAllowed true, finds lastNotifiedModel set to A
        /// and notifies.
        /// </summary>
        private bool ShouldNotifyOfSetupModel(T newModel) {
            if (OnModelChangedEvenIfNonActive()) {
                return true;
            }
            if (!enabledNotified) {
                return false;
            }
            if (alwaysReloadModel) {
                return true;
            }
            if (newModel == null) {
                return lastNotifiedModel != null || nullModelAllowed;
            }
            // Setup sets this flag before asking, so any non-null Setup on an enabled element
            // notifies. From OnEnable, the flag is true only if Setup ran while the element was
            // disabled.
            return wasSetupSinceNotify;
        }

        private void NotifyModelChanged() {
            wasSetupSinceNotify = false;
            lastNotifiedModel = model;
            // A skipped notification still records the model and clears wasSetupSinceNotify, so it
            // is not replayed when the measure ends.
            if (cancelSetupDuringMeasure && isDuringMeasure) {
                return;
            }
            if (firstModelChanged) {
                BeforeFirstSetup();
            }
            // Both overloads run on every delivered notification, the parameterless one first.
            OnModelChanged();
            OnModelChanged(firstModelChanged);
            firstModelChanged = false;
        }

        protected virtual void BeforeFirstSetup() {

        }

        protected virtual void OnModelChanged(bool firstTime) {
        }

        protected virtual void OnModelChanged() {
        }

        protected virtual void OnAttach(T model) {

        }

        protected virtual void OnDetach(T model) {

        }

        protected virtual void OnEnableOldStateLoaded() {

        }

        protected virtual bool OnModelChangedEvenIfNonActive() {
            return false;
        }

        public virtual void BeforeMeasure() {
            isDuringMeasure = true;
        }

        public virtual void AfterMeasure() {
            isDuringMeasure = false;
        }

    }
}
