using System;
using Assets.Code.Gui;
using Assets.Code.StateMachines.CoreStateMachine;
using Assets.Code.StateMachines.GameStateMachine;
using Tests.Content;
using Assets.Code.Model.Proto;
using Assets.Code.View.Windows;
using GameServer;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace Tests.States
{
    /// <summary>
    /// The game started and logged in against the game server stand-in, as far as the main screen. A tap is the
    /// window's event raised as its button raises it.
    /// </summary>
    internal static class MainscreenGame
    {
        /// <summary>
        /// serverSetup runs before the server answers anything.
        /// </summary>
        public static GameSession Start(Action<Server> serverSetup = null)
        {
            var session = new GameSession(login: true, serverSetup: serverSetup);
            session.RunFramesUntil(() => session.Game.GameStateMachine.HasState<MainscreenWindowState>());
            return session;
        }

        /// <summary>
        /// The game on its main screen, idle: the offers are not told (their popup would come first) and the story
        /// quest reward that the main screen shows at once is claimed. serverSetup runs as for Start.
        /// </summary>
        public static GameSession StartOnMainscreen(Action<Server> serverSetup = null)
        {
            var session = Start(server =>
            {
                server.Handle<OfferPacksRequest>((client, request) => null);
                serverSetup?.Invoke(server);
            });
            session.RunFramesUntil(() => session.Current() is StoryQuestRewardState);
            Tap(session.WindowOf<StoryQuestRewardWindow>(), "closeWindowEvent");
            Assert.IsType<MainscreenWindowState>(session.Current());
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

        /// <summary>
        /// The window's prefab (by default one with a child for each object its fields name) in place of the blank
        /// one.
        /// </summary>
        public static void GivePrefab<T>(T prefab = null) where T : Window
        {
            prefab = prefab ?? Prefab.Make<T>();
            Resources.Add("Windows/" + typeof(T).Name, prefab);
            Object.DestroyImmediate(prefab.gameObject);
        }

        public static void Tap(object window, string eventName, params object[] arguments)
        {
            Inspector.Get<Delegate>(window, eventName).DynamicInvoke(arguments);
        }
    }
}
