using System.Collections;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Routine helpers.
    /// </summary>
    /// \ingroup IteratorTasksLibrary
    public static class Util
    {
        /// <summary>
        /// A routine that ends at its first step.
        /// </summary>
        public static IEnumerator EmptyRoutine()
        {
            yield break;
        }
    }
}
