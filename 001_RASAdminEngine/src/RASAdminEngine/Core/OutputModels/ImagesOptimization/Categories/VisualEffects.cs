namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class VisualEffects
    /// </summary>
    public class VisualEffects : RASBaseGenericObj
    {
        /// <summary>
        /// Gets or sets the visual AdvPerfTypes types.
        /// </summary>
        /// <value>The type of the visual AdvPerfTypes.</value>
        public VisualEffectsType VisualEffectsTypes { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [animate control select elements].
        /// </summary>
        /// <value><c>true</c> if [animate control select elements]; otherwise, <c>false</c>.</value>
        public Boolean AnimateControlSelectElements { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [animate windows when minimizing maximizing].
        /// </summary>
        /// <value><c>true</c> if [animate windows when minimizing maximizing]; otherwise, <c>false</c>.</value>
        public Boolean AnimateWindowsWhenMinimizingMaximizing { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [animate taskbar].
        /// </summary>
        /// <value><c>true</c> if [animate taskbar]; otherwise, <c>false</c>.</value>
        public Boolean AnimateTaskbar { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [enable peek].
        /// </summary>
        /// <value><c>true</c> if [enable peek]; otherwise, <c>false</c>.</value>
        public Boolean EnablePeek { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [fade slide menus].
        /// </summary>
        /// <value><c>true</c> if [fade slide menus]; otherwise, <c>false</c>.</value>
        public Boolean FadeSlideMenus { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [fade slide tool tips].
        /// </summary>
        /// <value><c>true</c> if [fade slide tool tips]; otherwise, <c>false</c>.</value>
        public Boolean FadeSlideToolTips { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [fade out menu items].
        /// </summary>
        /// <value><c>true</c> if [fade out menu items]; otherwise, <c>false</c>.</value>
        public Boolean FadeOutMenuItems { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [save taskbar thumbnail].
        /// </summary>
        /// <value><c>true</c> if [save taskbar thumbnail]; otherwise, <c>false</c>.</value>
        public Boolean SaveTaskbarThumbnail { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show shadow under mouse].
        /// </summary>
        /// <value><c>true</c> if [show shadow under mouse]; otherwise, <c>false</c>.</value>
        public Boolean ShowShadowUnderMouse { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [shadow under windows].
        /// </summary>
        /// <value><c>true</c> if [shadow under windows]; otherwise, <c>false</c>.</value>
        public Boolean ShadowUnderWindows { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [thumbnails instead of icons].
        /// </summary>
        /// <value><c>true</c> if [thumbnails instead of icons]; otherwise, <c>false</c>.</value>
        public Boolean ThumbnailsInsteadOfIcons { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show translucent selection].
        /// </summary>
        /// <value><c>true</c> if [show translucent selection]; otherwise, <c>false</c>.</value>
        public Boolean ShowTranslucentSelection { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show windows content whilst dragging].
        /// </summary>
        /// <value><c>true</c> if [show windows content whilst dragging]; otherwise, <c>false</c>.</value>
        public Boolean ShowWindowsContentWhilstDragging { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [slide open combo boxes].
        /// </summary>
        /// <value><c>true</c> if [slide open combo boxes]; otherwise, <c>false</c>.</value>
        public Boolean SlideOpenComboBoxes { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [smooth edges screen fonts].
        /// </summary>
        /// <value><c>true</c> if [smooth edges screen fonts]; otherwise, <c>false</c>.</value>
        public Boolean SmoothEdgesScreenFonts { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [smooth scroll list boxes].
        /// </summary>
        /// <value><c>true</c> if [smooth scroll list boxes]; otherwise, <c>false</c>.</value>
        public Boolean SmoothScrollListBoxes { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [drop shadows icon].
        /// </summary>
        /// <value><c>true</c> if [drop shadows icon]; otherwise, <c>false</c>.</value>
        public Boolean DropShadowsIcon { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Visual Effects";
        }

        /// <summary>
        /// Nothing happens unless a CNVisualEffects child exists. The seventeen flags are packed
        /// into CNVisualEffectsCustom as bits 1 through 65536, so all of them set give 131071.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode visualNode = parentNode.SelectSingleNode(XMLNodeName.CNVisualEffects);
            if (visualNode != null)
            {
                // The masks double on each line. For example, AnimateTaskbar and FadeSlideMenus
                // alone give 4 + 16 = 20.
                AnimateControlSelectElements = RASSerialize.PropertyFlag(AnimateControlSelectElements, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 1u, true);
                AnimateWindowsWhenMinimizingMaximizing = RASSerialize.PropertyFlag(AnimateWindowsWhenMinimizingMaximizing, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 2u, true);
                AnimateTaskbar = RASSerialize.PropertyFlag(AnimateTaskbar, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 4u, true);
                EnablePeek = RASSerialize.PropertyFlag(EnablePeek, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 8u, true);
                FadeSlideMenus = RASSerialize.PropertyFlag(FadeSlideMenus, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 16u, true);
                FadeSlideToolTips = RASSerialize.PropertyFlag(FadeSlideToolTips, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 32u, true);
                FadeOutMenuItems = RASSerialize.PropertyFlag(FadeOutMenuItems, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 64u, true);
                SaveTaskbarThumbnail = RASSerialize.PropertyFlag(SaveTaskbarThumbnail, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 128u, true);
                ShowShadowUnderMouse = RASSerialize.PropertyFlag(ShowShadowUnderMouse, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 256u, true);
                ShadowUnderWindows = RASSerialize.PropertyFlag(ShadowUnderWindows, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 512u, true);
                ThumbnailsInsteadOfIcons = RASSerialize.PropertyFlag(ThumbnailsInsteadOfIcons, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 1024u, true);
                ShowTranslucentSelection = RASSerialize.PropertyFlag(ShowTranslucentSelection, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 2048u, true);
                ShowWindowsContentWhilstDragging = RASSerialize.PropertyFlag(ShowWindowsContentWhilstDragging, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 4096u, true);
                SlideOpenComboBoxes = RASSerialize.PropertyFlag(SlideOpenComboBoxes, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 8192u, true);
                SmoothEdgesScreenFonts = RASSerialize.PropertyFlag(SmoothEdgesScreenFonts, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 16384u, true);
                SmoothScrollListBoxes = RASSerialize.PropertyFlag(SmoothScrollListBoxes, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 32768u, true);
                // 65536 is bit 16, so the stored value needs at least 17 bits. A 16-bit value
                // would lose DropShadowsIcon.
                DropShadowsIcon = RASSerialize.PropertyFlag(DropShadowsIcon, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, 65536u, true);
                // The effects type is its own node, read after the flags. The custom bits are
                // serialized whatever type is chosen.
                VisualEffectsTypes = RASSerialize.Property(VisualEffectsTypes, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsType, true);

                // Runs only on load with RASSerialize.bDelNode set, after all seventeen bits have
                // read CNVisualEffectsCustom, so whatever it does to that value cannot change
                // them.
                if (bLoad && RASSerialize.bDelNode)
                {
                    UInt32 n = 0;
                    RASSerialize.Property(n, bLoad, ref visualNode, XMLNodeName.CNVisualEffectsCustom, true);
                }
            }
        }
    }
}
