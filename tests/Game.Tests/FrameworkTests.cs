/*
 * Tests the framework's basic services: Singleton and SingletonMonoBehaviour, the string-keyed
 * Messenger with its typed variants, the FSM, ReflectManager's attribute-based invocation, and
 * UIMgr's layered boards. The private nested types act as fixtures: an enum of states, an enum
 * used as a function name, an API class whose methods carry APIMethod, and two singleton
 * subclasses. The UIMgr test runs inside the shared game session, so it closes only the boards it
 * opened.
 */
using System;
using System.Collections.Generic;
using FSM;
using Summoner;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    /// <summary>
    /// None is the machine's state before Start. It is also the target of B's transition, and no
    /// state is ever created for it.
    /// </summary>
    private enum TestState
    {
        None,
        A,
        B,
        C,
    }

    private enum TestFunction
    {
        Add,
    }

    /// <summary>
    /// ReflectManager calls into this class. Sum is public and named by a string; Concat is private
    /// and named by an enum value, so one fact covers both ways of naming and both visibilities.
    /// </summary>
    private class TestAPI
    {
        public int Calls;

        [APIMethod(FunctionName = "Sum")]
        public int Sum(int a, int b = 10)
        {
            Calls++;
            return a + b;
        }

        [APIMethod(FunctionName = TestFunction.Add)]
        private string Concat(string a, string b)
        {
            return a + b;
        }
    }

    private class TestSingleton : Singleton<TestSingleton>
    {
        public int InitCount;

        /// <summary>
        /// InitCount counts calls to Init. The test reads Instance twice and expects the count to
        /// be 1, so Init runs once per created instance.
        /// </summary>
        protected override void Init()
        {
            InitCount++;
        }
    }

    private class TestBehaviourSingleton : SingletonMonoBehaviour<TestBehaviourSingleton>
    {
    }

    [Fact]
    public void SingletonsAreMadeOnceAndDelInstanceDropsThem()
    {
        TestSingleton plain = TestSingleton.Instance;
        Assert.Same(plain, TestSingleton.Instance);
        Assert.Equal(1, plain.InitCount);
        plain.DelInstance();
        // After DelInstance, the next read of Instance builds a new object instead of returning
        // the dropped one.
        Assert.NotSame(plain, TestSingleton.Instance);

        TestBehaviourSingleton behaviour = TestBehaviourSingleton.Instance;
        // The MonoBehaviour singleton lives on a GameObject named after its type, parented under
        // RootMgr.SingletonRoot.
        Assert.Equal("TestBehaviourSingleton", behaviour.gameObject.name);
        Assert.Same(RootMgr.SingletonRoot, behaviour.transform.parent);
        Assert.Same(behaviour, TestBehaviourSingleton.Instance);
        behaviour.DelInstance();
        Assert.NotSame(behaviour, TestBehaviourSingleton.Instance);
    }

    [Fact]
    public void MessengerDeliversToEveryListenerOfNameAndSignatureAndStopsAfterRemoval()
    {
        List<string> got = new List<string>();
        Action<int> first = (int v) => got.Add("first" + v);
        Action<int> second = (int v) => got.Add("second" + v);
        Action plain = () => got.Add("plain");
        Messenger<int>.AddListener("FrameworkTests.Event", first);
        Messenger<int>.AddListener("FrameworkTests.Event", second);
        Messenger.AddListener("FrameworkTests.Event", plain);

        // Only the int listeners of this name run, in the order they were added. The parameterless
        // listener registered under the same name is separate and is not called.
        Messenger<int>.Broadcast("FrameworkTests.Event", 1);
        Assert.Equal(new[] { "first1", "second1" }, got);

        got.Clear();
        Messenger<int>.RemoveListener("FrameworkTests.Event", first);
        Messenger<int>.Broadcast("FrameworkTests.Event", 2);
        // A broadcast with a string argument has no listeners under this name, and in the default
        // mode it is dropped without an exception.
        Messenger<string>.Broadcast("FrameworkTests.Event", "other signature");
        Messenger.Broadcast("FrameworkTests.Event");
        Assert.Equal(new[] { "second2", "plain" }, got);

        got.Clear();
        Messenger<int>.RemoveListener("FrameworkTests.Event", second);
        Messenger.RemoveListener("FrameworkTests.Event", plain);
        Messenger<int>.Broadcast("FrameworkTests.Event", 3);
        // After the removals, the int broadcast adds nothing to the list, so the list finally
        // holds only the three-argument listener's output.
        Messenger<string, int, bool>.AddListener("FrameworkTests.Three", (string s, int i, bool b) => got.Add(s + i + b));
        Messenger<string, int, bool>.Broadcast("FrameworkTests.Three", "x", 4, true);
        Assert.Equal(new[] { "x4True" }, got);
    }

    [Fact]
    public void MessengerWithoutListenerIsDroppedUnlessListenerRequired()
    {
        Messenger<int, int>.Broadcast("FrameworkTests.Nobody", 1, 2);
        // REQUIRE_LISTENER turns the silent drop of a broadcast with no listeners into an
        // exception.
        Assert.ThrowsAny<Exception>(() => Messenger<int, int>.Broadcast("FrameworkTests.Nobody", 1, 2, MessengerMode.REQUIRE_LISTENER));
    }

    [Fact]
    public void FSMRunsUpdateThenTakesFirstHoldingTransitionExitingOldAndEnteringNew()
    {
        List<string> log = new List<string>();
        bool toB = false;
        FSM<TestState> fsm = new FSM<TestState>();
        // Both transitions out of A hold once toB is true. Transitions are tried in the order they
        // were added, so B wins over C.
        fsm.CreateState(TestState.A, () => log.Add("updateA"), () => log.Add("enterA"), () => log.Add("exitA"))
            .AddTransition(() => toB, TestState.B)
            .AddTransition(() => true, TestState.C);
        // B's enter callback logs CurrentStateID, which shows the current state is already B by
        // the time enter runs.
        fsm.CreateState(TestState.B, null, () => log.Add("enterB:" + fsm.CurrentStateID), null)
            .AddTransition(() => true, TestState.None);
        fsm.CreateState(TestState.C, null, () => log.Add("enterC"), null);

        Assert.Equal(TestState.None, fsm.CurrentStateID);
        fsm.Start(TestState.A);
        Assert.Equal(new[] { "enterA" }, log);

        toB = true;
        fsm.Update();
        // Trace of one Update: A's update runs first, then the transition to B is taken, which
        // exits A and then enters B.
        Assert.Equal(new[] { "enterA", "updateA", "exitA", "enterB:B" }, log);
        Assert.Equal(TestState.B, fsm.CurrentStateID);

        // A transition to a state that was never created leaves the machine where it is.
        fsm.Update();
        Assert.Equal(TestState.B, fsm.CurrentStateID);
    }

    [Fact]
    public void ReflectManagerCallsTheAPIMethodByFunctionNameOnOneInstance()
    {
        // Invoke creates one TestAPI and finds the method whose APIMethod FunctionName matches. An
        // unknown name returns null instead of throwing.
        Assert.Equal(3, ReflectManager.Invoke<TestAPI>("Sum", 1, 2));
        Assert.Equal(15, ReflectManager.Invoke<TestAPI>("Sum", new object[] { 5 }));
        Assert.Equal("ab", ReflectManager.Invoke<TestAPI>(TestFunction.Add, "a", "b"));
        Assert.Null(ReflectManager.Invoke<TestAPI>("Missing"));
    }

    [Fact]
    public void UIMgrStacksBoardsInTheirLayerAndReturnLobbyClosesOnlyTheFunctionLayers()
    {
        // In the shared game, whose UIMgr the start has initialised.
        Session.EnsureLobby();
        HttpLoadingBoard loading = UIMgr.Open<HttpLoadingBoard>(UIBoardType.HttpLoadingBoard);
        ShoppingBoxBoard shopping = UIMgr.Open<ShoppingBoxBoard>(UIBoardType.ShoppingBoxBoard);
        InputBoxBoard input = UIMgr.Open<InputBoxBoard>(UIBoardType.InputBoxBoard);
        // Each board's Depth starts at the base of its layer. A second board in the same layer
        // stacks 10 above the first, and opening a board that is already open returns the same
        // instance.
        Assert.Equal((int)UILayerType.HttpLoading, loading.Depth);
        Assert.Equal((int)UILayerType.Function2, shopping.Depth);
        Assert.Equal((int)UILayerType.Function2 + 10, input.Depth);
        Assert.Same(input, UIMgr.Open<InputBoxBoard>(UIBoardType.InputBoxBoard));

        // Closing a lower board slides the boards above it down one slot.
        Assert.True(UIMgr.Close(UIBoardType.ShoppingBoxBoard));
        Assert.False(UIMgr.IsOpen(UIBoardType.ShoppingBoxBoard));
        Assert.Equal((int)UILayerType.Function2, input.Depth);

        // ReturnLobby closes the boards in the function layers, but the HttpLoading layer's board
        // stays open as the same object.
        UIMgr.ReturnLobby();
        Assert.False(UIMgr.IsOpen("InputBoxBoard"));
        HttpLoadingBoard stillOpen;
        Assert.True(UIMgr.IsOpen<HttpLoadingBoard>(UIBoardType.HttpLoadingBoard, out stillOpen));
        Assert.Same(loading, stillOpen);

        // Only its own board: CloseAll would destroy the shared session's lobby boards too.
        UIMgr.Close(UIBoardType.HttpLoadingBoard);
        Assert.False(UIMgr.IsOpen(UIBoardType.HttpLoadingBoard));
    }
}
