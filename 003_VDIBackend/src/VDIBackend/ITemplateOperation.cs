/*
 * Pairs template operations with waiters for their completion, sharing the clone and template info
 * types.
 */
using VDIBackend.TemplateControls;

namespace VDIBackend;

public interface ITemplateOperation<TCloneInfo, TTemplateInfo, TImageInfo>
{
    ITemplateControl<TCloneInfo, TTemplateInfo, TImageInfo> Control { get; }
    ITemplateControlWaiter<TCloneInfo, TTemplateInfo> Waiter { get; }
}
