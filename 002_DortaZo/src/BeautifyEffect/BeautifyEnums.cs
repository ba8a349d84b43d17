/*
 * Declares preset and quality enums; presets step by 10 from Disabled = 0 to Exaggerated = 40, and
 * Custom stands apart at 999.
 */
namespace BeautifyEffect
{
    public enum BEAUTIFY_PRESET
    {
        Disabled = 0,
        Soft = 10,
        Medium = 20,
        Strong = 30,
        Exaggerated = 40,
        Custom = 999,
    }

    public enum BEAUTIFY_QUALITY
    {
        Desktop = 0,
        Mobile = 1,
    }
}
