using System;
using Assets.Code.Gui;
using Assets.Code.StateMachines.CoreStateMachine;
using Assets.Code.StateMachines.GameStateMachine;
using Tests.Content;
using Tests.Gui;

namespace Tests.States
{
    /// <summary>
    /// The game started and logged in against the game server stand-in, as far as the main screen. A tap is the
    /// window's event raised as its button raises it.
    /// </summary>
    internal static class MainscreenGame
    {
        /// <summary>
        /// beforeLogin runs with the server up and before the game's login is answered.
        /// </summary>
        public static GameSession Start(Action<GameSession> beforeLogin = null)
        {
            var session = new GameSession(login: true);
            beforeLogin?.Invoke(session);
            session.RunFramesUntil(() => session.Game.GameStateMachine.HasState<MainscreenWindowState>());
            return session;
        }

        public static State Current(this GameSession session)
        {
            return session.Game.GameStateMachine.CurrentState;
        }

        public static T WindowOf<T>(this GameSession session) where T : Window
        {
            return (T)((WindowState)session.Current()).Window;
        }

        public static void Tap(object window, string eventName, params object[] arguments)
        {
            Inspector.Get<Delegate>(window, eventName).DynamicInvoke(arguments);
        }
    }
}
