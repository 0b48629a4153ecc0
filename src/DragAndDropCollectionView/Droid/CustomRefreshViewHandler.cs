/*
 * Android refresh-view handler that reads the spinner's end offset before base connection, then
 * re-applies it afterwards with scaling enabled.
 */
using Microsoft.Maui.Handlers;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Maui.Controls.Handlers.Compatibility;

namespace DragAndDropCollectionView.Droid
{
    public class CustomRefreshViewHandler : RefreshViewHandler
    {
        protected override void ConnectHandler(Microsoft.Maui.Platform.MauiSwipeRefreshLayout platformView)
        {
            // Captured before the base call runs; a null view yields 0.
            var endOffset = platformView?.ProgressViewEndOffset ?? 0;
            base.ConnectHandler(platformView);
            if (platformView != null)
            {
                // Passing true makes the spinner scale in as it appears.
                platformView.SetProgressViewEndTarget(true, endOffset);
            }
        }
    }
}
