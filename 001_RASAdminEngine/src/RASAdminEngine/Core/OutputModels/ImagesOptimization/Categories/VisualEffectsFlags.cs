/*
 * Internal bit flags, one bit per visual effect from bit 0 to bit 16, seventeen in all, so setting
 * every effect gives 0x1FFFF (131071). No member names zero, and a combination such as
 * AnimateTaskBar | EnablePeek (4 | 8 = 12) formats as a comma list of names because of [Flags].
 */
using System;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    [Flags]
    enum VisualEffectsFlags : uint {
        AnimateControlSelectElements = 0x01 << 0,
        AnimateWindowsWhenMinimizingMaximizing = 0x01 << 1,
        AnimateTaskBar = 0x01 << 2,
        EnablePeek = 0x01 << 3,
        FadeSlideMenus = 0x01 << 4,
        FadeSlideToolTips = 0x01 << 5,
        FadeOutMenu = 0x01 << 6,
        SaveTaskbarThumbnail = 0x01 << 7,
        ShowShadowUnderMouse = 0x01 << 8,
        ShowShadowUnderWindows = 0x01 << 9,
        ShowThumbnailInsteadOfIcons = 0x01 << 10, 
        ShowTransulucentSelection = 0x01 << 11,
        ShowInContentsDragging = 0x01 << 12,
        SlideOpenComboBoxes = 0x01 << 13,
        SmoothEdgesScreenFonts = 0x01 << 14,
        SmoothScrollListBoxes = 0x01 << 15,
        UseDropShadowIconLabels = 0x01 << 16
    }
}
