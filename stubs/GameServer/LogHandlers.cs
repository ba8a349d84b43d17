// Stand-in for the game server: the activity log's requests, from the player's battle records and
// guild donation log.
using DortaZo;

namespace GameServer
{
    public static class LogHandlers
    {
        public static void Register(Server server)
        {
            server.On<C2SRecordTitleListReqData>(MsgCmdDef.HTTP_RECORD_GET_USER_TITLES, (p, req) =>
            {
                S2CRecordTitleListData reply = new S2CRecordTitleListData { userid = p.PId };
                reply.records.AddRange(p.Records);
                return reply;
            });
            server.On<C2SDonateCardLog>(MsgCmdDef.HTTP_DONATE_LOG, (p, req) =>
            {
                S2CDonateCardLog reply = new S2CDonateCardLog();
                reply.log.AddRange(p.DonateLog);
                return reply;
            });
        }
    }
}
