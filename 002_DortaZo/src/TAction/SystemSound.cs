/*
 * Plays a sound as a queued action that finishes in the same update it starts.
 */
namespace TAction
{
    /// <summary>
    /// 按音效表ID播放声音：循环的声音用SoundManage单独的AudioSource，其余作为一次性音效播放
    /// </summary>
    public class SystemSound : TActionBase
    {
        private string _sound;
        private bool _loop;

        public SystemSound(string sound, bool loop, string name = "")
            : base(name)
        {
            _sound = sound;
            _loop = loop;
        }

        protected override TActionResult Execute()
        {
            // A looping sound keeps playing after this action finishes; the action does not stop
            // it.
            if (_loop)
            {
                SoundManage.PlayTDSoundData(_sound, true);
            }
            else
            {
                GameTools.PlaySound(_sound);
            }
            return TActionResult.FINISHED;
        }
    }
}
