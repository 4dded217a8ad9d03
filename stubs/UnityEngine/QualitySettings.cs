// Stand-in for the Unity engine (QualitySettings): holds the quality index the game sets; nothing is rendered with it.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static int level;

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    }
}
