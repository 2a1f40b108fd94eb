/*
 * Holds four sample IDs, each initialised to -1.
 */
namespace RoboDB
{
    class InjectedSamples
    {
        public int[] SampleID = { -1, -1, -1, -1 };
    }
}
