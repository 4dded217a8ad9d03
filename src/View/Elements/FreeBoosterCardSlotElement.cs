/*
 * Hosts a booster model loaded from an asset bundle and plays its opening. Setup hands the entry
 * to boosterModelPrefabContent with a completion callback. When the load completes,
 * OnBoosterModelSetup attaches a BoosterAnimationController to the loaded object and raises
 * loaded. ShowBoosterExplodeAnimation then makes that controller explode and fires the window's
 * OpenBooster trigger, and the controller's exploded callback is relayed outward as exploded.
 */
using System;
using Assets.Code.Controllers.Animations;
using Assets.Code.Gui;
using Assets.Code.Model;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class FreeBoosterCardSlotElement : MonoBehaviour, ISetupable<global::Assets.Code.Model.AssetBundleEntryModel>
    {
        public event Action loaded;
        public event Action exploded;

        private static readonly int OPEN_BOOSTER_TRIGGER_HASH = Animator.StringToHash("OpenBooster");

        [SerializeField]
        protected AssetBundlePrefabContent boosterModelPrefabContent;
        [SerializeField]
        private ParticleSystem[] particles;
        [SerializeField]
        private Animator animator;

        protected BoosterAnimationController boosterAnimationController;

        public virtual void Setup(AssetBundleEntryModel boosterModel)
        {
            // The controller sits on the previously loaded booster object. Destroying its
            // GameObject therefore removes the old model before the new one is requested.
            if (boosterAnimationController != null)
            {
                Destroy(boosterAnimationController.gameObject);
            }
            boosterModelPrefabContent.Setup(boosterModel, OnBoosterModelSetup);
        }

        /// <summary>
        /// Requires a completed load, because boosterAnimationController is only assigned in
        /// OnBoosterModelSetup.
        /// </summary>
        public void ShowBoosterExplodeAnimation()
        {
            boosterAnimationController.Explode();
            ShowWindowParticleExplosion();
        }

        private void ShowWindowParticleExplosion()
        {
            animator.SetTrigger(OPEN_BOOSTER_TRIGGER_HASH);
        }

        protected virtual void OnBoosterModelSetup()
        {
            boosterAnimationController = boosterModelPrefabContent.Object.AddComponent<BoosterAnimationController>();
            boosterAnimationController.exploded += OnBoosterExploded;
            if (loaded != null)
            {
                loaded();
            }
        }

        private void DisableParticles()
        {
            foreach (var item in particles)
            {
                item.Clear();
                item.Stop();
            }
        }

        /// <summary>
        /// Re-activates the current booster object, if one has been loaded, without loading it
        /// again.
        /// </summary>
        protected virtual void Setup()
        {
            if(boosterAnimationController != null)
            {
                boosterAnimationController.gameObject.SetActive(true);
            }
        }

        private void OnBoosterExploded()
        {
            SignalBoosterExploded();
        }

        protected void SignalBoosterExploded()
        {
            if(exploded != null)
            {
                exploded();
            }
        }
    }
}
