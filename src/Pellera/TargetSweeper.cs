/*
 * Frees resources held by entries of a TargetList, either everything or only the textures outside
 * a kept range.
 */
namespace Pellera
{
    class TargetSweeper
    {
        public static void ReleaseAll(TargetList targets)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                targets[i].ReleaseAll();
            }
        }

        /// <summary>
        /// Releases textures outside the range from begin up to end. Example: with 10 targets,
        /// begin 3 and end 6, indices 0–2 and 6–9 are released and 3–5 are kept. Begin is clamped
        /// to the count and end to zero.
        /// </summary>
        public static void ReleaseTextures(TargetList targets, int begin, int end)
        {
            int cnt = targets.Count;
            if (begin > cnt) begin = cnt;
            
            for (int i = 0; i < begin; i++)
            {
                targets[i].ReleaseTextures();
            }

            if (end < 0) end = 0;
            
            for (int i = end; i < cnt; i++)
            {
                targets[i].ReleaseTextures();
            }
        }
    }
}
