/*
 * Indexing stages numbered 0 to 12 by declaration order, with ixStepDone at 8 and four more stages
 * numbered after it.
 */
namespace evveVan.Engine
{
    public enum IndexingStep
    {
        ixStepNone,
        ixStepBegin,
        ixStepCreatingIndex,
        ixStepCheckingFiles,
        ixStepReadingFiles,
        ixStepStoringWords,
        ixStepMerging,
        ixStepCompressing,
        ixStepDone,
        ixStepVerifyingIndex,
        ixStepMergingIndexes,
        ixStepRemovingDeletedFiles,
        ixStepCommittingChanges
    }
}
