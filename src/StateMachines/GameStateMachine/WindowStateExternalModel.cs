/*
 * Generic window states that create their window from the TWindow type and offer fluent
 * registration for results, close callbacks and OrderedDelegate events, each call returning the
 * concrete TState so calls chain. The plain generic state fills its window as soon as it starts.
 * The ExternalModelWindowState branch waits until a Setup overload stores one to four models and
 * calls NotifyExternalStateModel. After that, SetupWindowImplementation sets up the status bar and
 * passes the models to the window's own Setup. The AdvancedWindowState variants convert state data
 * into a window model when the window is filled instead of passing it through unchanged.
 */
namespace Assets.Code.StateMachines.GameStateMachine
{
    using Assets.Code.Gui;
    using Assets.Code.StateMachines.CoreStateMachine;

    /// <summary>
    /// TState is the concrete subclass itself, which lets every registration method return it typed
    /// for chaining.
    /// </summary>
    public class WindowState<TState, TWindow> : WindowState
        where TState : WindowState<TState, TWindow>
        where TWindow : Window
    {
        protected TWindow window;

        public override Window Window
        {
            get { return window; }
        }

        protected override bool NeedExternalStateModel
        {
            get { return false; }
        }

        protected override void ShowWindow()
        {
            // Loads and adds the window, lets it initialize, and subscribes OnGameObjectActivated
            // so that a setup put off while the window was inactive can finish.
            window = Game.WindowManager.CreateAndAddWindow(Game.WindowManager.LoadWindow<TWindow>());
            window.OnCreated();
            window.gameObjectActivated += OnGameObjectActivated;

            // When the state is already ACTIVE at this point, the window is unpaused here instead
            // of waiting for a resume.
            if (StateStatus == State.Status.ACTIVE)
            {
                window.NotifyPaused(false);
            }
        }

        #region Typed window results

        /// <summary>
        /// Each overload stores onResult through the base registration. Action&lt;T&gt; overloads
        /// receive the result, and plain Action overloads are called with no arguments. The
        /// predicate or expected value limits which results of type T trigger the call.
        /// </summary>
        public TState RegisterForResult<T>(System.Predicate<T> predicate, System.Action<T> onResult)
        {
            DoRegisterForResultWithPredicate(onResult, predicate, true);
            return this as TState;
        }

        public TState RegisterForResult<T>(System.Predicate<T> predicate, System.Action onResult)
        {
            DoRegisterForResultWithPredicate(onResult, predicate, false);
            return this as TState;
        }

        public TState RegisterForResult<T>(T expectedValue, System.Action<T> onResult)
        {
            DoRegisterForResultWithExpectedValue(onResult, expectedValue, true);
            return this as TState;
        }

        public TState RegisterForResult<T>(T expectedValue, System.Action onResult)
        {
            DoRegisterForResultWithExpectedValue(onResult, expectedValue, false);
            return this as TState;
        }

        public TState RegisterForResult<T>(System.Action<T> onResult)
        {
            DoRegisterForResult<T>(onResult, true);
            return this as TState;
        }

        public TState RegisterForResult<T>(System.Action onResult)
        {
            DoRegisterForResult<T>(onResult, false);
            return this as TState;
        }

        /// <summary>
        /// onResult runs on every close of this state, after any result listeners.
        /// </summary>
        public TState RegisterOnClose(System.Action onResult)
        {
            DoRegisterOnClose(onResult);
            return this as TState;
        }

        #endregion

        /// <summary>
        /// evt picks one of this state's OrderedDelegate members, for example s =&gt;
        /// s.stateClosed, and action is combined with it through OrderedDelegate's + operator; the
        /// value of that expression is discarded. The overloads below differ only in the number of
        /// event arguments and in whether action is an Action or another OrderedDelegate.
        /// </summary>
        public TState RegisterForEvent(
            System.Converter<TState, Dallato.OrderedDelegate> evt,
            System.Action action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent(
            System.Converter<TState, Dallato.OrderedDelegate> evt,
            Dallato.OrderedDelegate action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T>(
            System.Converter<TState, Dallato.OrderedDelegate<T>> evt,
            System.Action<T> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T>(
            System.Converter<TState, Dallato.OrderedDelegate<T>> evt,
            Dallato.OrderedDelegate<T> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T1, T2>(
            System.Converter<TState, Dallato.OrderedDelegate<T1, T2>> evt,
            System.Action<T1, T2> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T1, T2>(
            System.Converter<TState, Dallato.OrderedDelegate<T1, T2>> evt,
            Dallato.OrderedDelegate<T1, T2> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T1, T2, T3>(
            System.Converter<TState, Dallato.OrderedDelegate<T1, T2, T3>> evt,
            System.Action<T1, T2, T3> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T1, T2, T3>(
            System.Converter<TState, Dallato.OrderedDelegate<T1, T2, T3>> evt,
            Dallato.OrderedDelegate<T1, T2, T3> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T1, T2, T3, T4>(
            System.Converter<TState, Dallato.OrderedDelegate<T1, T2, T3, T4>> evt,
            System.Action<T1, T2, T3, T4> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }

        public TState RegisterForEvent<T1, T2, T3, T4>(
            System.Converter<TState, Dallato.OrderedDelegate<T1, T2, T3, T4>> evt,
            Dallato.OrderedDelegate<T1, T2, T3, T4> action)
        {
            _ = evt(this as TState) + action;
            return this as TState;
        }
    }

    /// <summary>
    /// Marks the window as needing an external model, so starting the state leaves the window
    /// unfilled until a Setup call supplies the model.
    /// </summary>
    public class ExternalModelWindowState<TState, TWindow> : WindowState<TState, TWindow>
        where TState : ExternalModelWindowState<TState, TWindow>
        where TWindow : Window
    {
        protected override bool NeedExternalStateModel
        {
            get { return true; }
        }
    }

    #region Window state with external view logic

    public class WindowState<TState, TWindow, TData> : ExternalModelWindowState<TState, TWindow>, Dallato.ISetupableBuilderAlike<TState, TData>
        where TState : WindowState<TState, TWindow, TData>
        where TWindow : Window, Dallato.ISetupable<TData>
    {
        protected TData stateModel;

        /// <summary>
        /// Reaches the window only if it runs after OnCreateState has created the window; called
        /// earlier, SetupWindow returns without marking the setup as pending. Calling Setup again
        /// replaces the model and fills the window again.
        /// </summary>
        public virtual TState Setup(TData model)
        {
            stateModel = model;
            NotifyExternalStateModel();
            return this as TState;
        }

        protected override void SetupWindowImplementation()
        {
            // The status bar is set up by the base implementation before the window receives the
            // model.
            base.SetupWindowImplementation();
            window.Setup(stateModel);
        }
    }

    public class WindowState<TState, TWindow, TData1, TData2> : ExternalModelWindowState<TState, TWindow>, Dallato.ISetupableBuilderAlike<TState, TData1, TData2>
        where TState : WindowState<TState, TWindow, TData1, TData2>
        where TWindow : Window, Dallato.ISetupable<TData1, TData2>, new()
    {
        protected TData1 stateModel1;
        protected TData2 stateModel2;

        /// <summary>
        /// Both models are stored before NotifyExternalStateModel, so the window's Setup receives
        /// them together.
        /// </summary>
        public virtual TState Setup(TData1 model1, TData2 model2)
        {
            stateModel1 = model1;
            stateModel2 = model2;
            NotifyExternalStateModel();
            return this as TState;
        }

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            window.Setup(stateModel1, stateModel2);
        }
    }

    public class WindowState<TState, TWindow, TData1, TData2, TData3> : ExternalModelWindowState<TState, TWindow>, Dallato.ISetupableBuilderAlike<TState, TData1, TData2, TData3>
        where TState : WindowState<TState, TWindow, TData1, TData2, TData3>
        where TWindow : Window, Dallato.ISetupable<TData1, TData2, TData3>, new()
    {
        protected TData1 stateModel1;
        protected TData2 stateModel2;
        protected TData3 stateModel3;

        /// <summary>
        /// Same contract as the two-model Setup: all three models are stored before the window is
        /// filled.
        /// </summary>
        public virtual TState Setup(TData1 model1, TData2 model2, TData3 model3)
        {
            stateModel1 = model1;
            stateModel2 = model2;
            stateModel3 = model3;
            NotifyExternalStateModel();
            return this as TState;
        }

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            window.Setup(stateModel1, stateModel2, stateModel3);
        }
    }

    public class WindowState<TState, TWindow, TData1, TData2, TData3, TData4> : ExternalModelWindowState<TState, TWindow>, Dallato.ISetupableBuilderAlike<TState, TData1, TData2, TData3, TData4>
        where TState : WindowState<TState, TWindow, TData1, TData2, TData3, TData4>
        where TWindow : Window, Dallato.ISetupable<TData1, TData2, TData3, TData4>, new()
    {
        protected TData1 stateModel1;
        protected TData2 stateModel2;
        protected TData3 stateModel3;
        protected TData4 stateModel4;

        /// <summary>
        /// All four models are stored before the window is filled, as in the other Setup overloads.
        /// </summary>
        public virtual TState Setup(TData1 state1, TData2 state2, TData3 state3, TData4 state4)
        {
            stateModel1 = state1;
            stateModel2 = state2;
            stateModel3 = state3;
            stateModel4 = state4;
            NotifyExternalStateModel();
            return this as TState;
        }

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            window.Setup(stateModel1, stateModel2, stateModel3, stateModel4);
        }
    }

    #endregion

    #region Window State with view external logic conversion

    /// <summary>
    /// Has no external model, and ConvertStateModelToWindowModel runs on each SetupWindow, so the
    /// window model is rebuilt from the state's current data every time the window is filled.
    /// </summary>
    public abstract class AdvancedWindowState<TState, TWindow, TWindowModel> : WindowState<TState, TWindow>
        where TState : AdvancedWindowState<TState, TWindow, TWindowModel>
        where TWindow : Window, Dallato.ISetupable<TWindowModel>, new()
    {
        protected abstract TWindowModel ConvertStateModelToWindowModel();

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            window.Setup(ConvertStateModelToWindowModel());
        }
    }

    /// <summary>
    /// Setup stores the state data, and conversion into the window model happens only when the
    /// window is actually filled. That can be later than Setup if the window object is inactive.
    /// </summary>
    public abstract class AdvancedWindowState<TState, TWindow, TData, TWindowModel> : ExternalModelWindowState<TState, TWindow>, Dallato.ISetupableBuilderAlike<TState, TData>
        where TState : AdvancedWindowState<TState, TWindow, TData, TWindowModel>
        where TWindow : Window, Dallato.ISetupable<TWindowModel>, new()
    {
        protected TData stateModel;

        protected abstract TWindowModel ConvertStateModelToWindowModel(TData stateModel);

        public virtual TState Setup(TData model)
        {
            stateModel = model;
            NotifyExternalStateModel();
            return this as TState;
        }

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            // The converter receives the stored stateModel, so a repeated Setup converts the
            // newest data.
            window.Setup(ConvertStateModelToWindowModel(stateModel));
        }
    }

    #endregion
}
