/*
 * Removes a unit's display through DisplayManage as a single-step queued action, finishing in the
 * update it runs.
 */
namespace TAction
{
    /// <summary>
    /// 删除单位的显示对象（池中的对象交回缓存）
    /// </summary>
    public class UnitDel : TActionBase
    {
        private int _id;

        public UnitDel(int id, string name = "")
            : base(name)
        {
            _id = id;
        }

        protected override TActionResult Execute()
        {
            Singleton<DisplayManage>.Instance.DelDisplay(_id);
            return TActionResult.FINISHED;
        }
    }
}
