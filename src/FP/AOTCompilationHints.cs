/*
 * Declares class AOTCompilationHints in namespace FP with an empty public constructor.
 */
namespace FP {
    public class AOTCompilationHints
    {
        public AOTCompilationHints()
        {
        }
    }
}
