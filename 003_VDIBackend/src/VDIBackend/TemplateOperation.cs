/*
 * Bundles a template control with its waiter behind ITemplateOperation; both are set only in an
 * object initializer.
 */
namespace VDIBackend
{
    using VDIBackend.TemplateControls;

    /// <inheritdoc cref="ITemplateOperation{TCloneInfo, TTemplateInfo, TImageInfo}"/>
    internal class TemplateOperation<TCloneInfo, TTemplateInfo, TImageInfo> : ITemplateOperation<TCloneInfo, TTemplateInfo, TImageInfo>
    {
        public ITemplateControl<TCloneInfo, TTemplateInfo, TImageInfo> Control { get; init; }

        public ITemplateControlWaiter<TCloneInfo, TTemplateInfo> Waiter { get; init; }
    }
}
