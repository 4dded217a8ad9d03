using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// After the login: waits until the equipment the main screen shows (extended gear, line and lure) is loaded,
    /// then goes on to the main screen in its place.
    /// </summary>
    public class WaitForAssetsState : GameState
    {
        private Semaphore assets;

        protected override void OnResumeState()
        {
            base.OnResumeState();

            if (assets != null)
            {
                return;
            }
            assets = new Semaphore(3);
            Game.EquipmentManager.RegisterForExtendedGearLoaded(assets.Decreament);
            Game.EquipmentManager.RegisterForLineLoaded(assets.Decreament);
            Game.EquipmentManager.RegisterForLureLoaded(assets.Decreament);
            assets.OnRelease(true, OnAssetsLoaded);
        }

        private void OnAssetsLoaded()
        {
            Debug.Log("[WaitForAssets] assets loaded");
            ChangeStateAndRemoveMeFromHistory<MainscreenWindowState>();
        }
    }
}
