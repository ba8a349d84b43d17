using UnityEngine;
using Xunit;

public class BattleReconnectionTests
{
    [Fact]
    public void ALoginDuringTheBattleGoesBackIntoItAndARegisteredSocketAgainStaysInIt()
    {
        Session.EnsureLobby();
        GameServer.Player player = Session.Player;
        Session.Do("click _startBattleBtn", () => Program.FindActive("BattleStartReadyBoard(Clone)") != null);
        Assert.True(Session.RunUntil(() => GameLogic.LogicState == GameState.Battle && Session.Text("_cardSlot/3/_costLbl") != ""));
        Transform mine = Program.FindActive("Player_A").transform;
        int units = mine.childCount;
        Session.Do("drag _cardSlot/0 520 250", () => mine.childCount > units);
        string unit = mine.GetChild(units).name;

        // The game ends (as the relogin board's confirm ends it) and the player logs in again.
        Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
        Assert.True(Session.RunUntil(() => Program.FindActive("_loginBtn") != null));
        Program.Run("input _accountInput " + Session.Account);
        Session.Do("click _loginBtn", () => GameLogic.LogicState == GameState.Battle && Program.FindActive("Player_A/" + unit) != null);
        Assert.NotEqual("3:0", Session.Text("_timeLabel"));

        // The socket drops and registers again (as a failed send does): the client stays in its battle, whose
        // towers it counts.
        SocketClient.Instance.ClientConnect(true);
        Assert.True(Session.RunUntil(() => SocketClient.IfToken));

        lock (Session.Server)
        {
            player.Match.Towers.FindAll(t => t.side == 2).ForEach(t => t.hp = 1);
        }
        Assert.True(Session.RunUntil(() => Program.FindActive("BattleEndBoard(Clone)/_closeBtn") != null));
        // The crowns as the client counts them from the towers it holds: the king's fall makes three.
        Assert.Equal(3, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().HasEggCount);
        Program.Run("click BattleEndBoard(Clone)/_closeBtn");
        Session.EnsureLobby();
    }
}
