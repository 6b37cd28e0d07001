namespace Sytebex.UI.Reporting.UI.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Logic to let a control be resized by dragging a resize handle.
    /// </summary>
    public class ControlResizer
    {
        /// <summary>
        /// Resizing directions.
        /// </summary>
        public enum Direction
        {
            /// <summary>
            /// Use horizontal axis.
            /// </summary>
            Horizontal = 0, 

            /// <summary>
            /// Use vertical axis.
            /// </summary>
            Vertical = 1
        };

        /// <summary>
        /// Dragging of resizer.
        /// </summary>
        /// <param name="resizer">Mouse/touch point for picking up resize handle.</param>
        /// <param name="controlToResize">Control being resized.</param>
        /// <param name="direction">Direction rubber band may be resized.</param>
        /// <param name="cursor">Cursor to display when mouse hovers over resize handle.</param>
        public static void Init(Control resizer, Control controlToResize, Direction direction, Cursor cursor)
        {
            // These locals are captured by the handlers below. Each Init call gets its own drag
            // state.
            bool dragging = false;
            Point dragStart = Point.Empty;
            int minBound, maxBound;

            resizer.MouseHover += (sender, e) =>
            {
                resizer.Cursor = cursor;
            };
            
            resizer.MouseDown += (sender, e) =>
            {
                dragging = true;
                dragStart = new Point(e.X, e.Y);
                // Mouse capture keeps MouseMove and MouseUp coming while the pointer leaves the
                // small handle during a drag.
                resizer.Capture = true;
            };

            resizer.MouseUp += (sender, e) =>
            {
                dragging = false;
                resizer.Capture = false;
            };
            
            resizer.MouseMove += (sender, e) =>
            {
                // Moves without a pressed button only hover and do not resize.
                if (dragging)
                {
                    if (direction == Direction.Vertical)
                    {
                        // Vertical.
                        minBound = controlToResize.MinimumSize.Height;
                        maxBound = controlToResize.MaximumSize.Height > 0 ? controlToResize.MaximumSize.Height : int.MaxValue;
                        // The offset from the press point is added to the current height and
                        // clamped between MinimumSize and MaximumSize. For example, height 120
                        // moved 10 pixels down with a minimum of 100 gives 130.
                        controlToResize.Height = Math.Min(maxBound, Math.Max(minBound, controlToResize.Height + (e.Y - dragStart.Y)));
                    }

                    if (direction == Direction.Horizontal)
                    {
                      // Horizontal
                      minBound = controlToResize.MinimumSize.Width;
                      maxBound = controlToResize.MaximumSize.Width > 0 ? controlToResize.MaximumSize.Width : int.MaxValue;
                      // The same clamping applies on the horizontal axis, using widths and the X
                      // offset.
                      controlToResize.Width = Math.Min(maxBound, Math.Max(minBound, controlToResize.Width + (e.X - dragStart.X)));
                    }
                }
            };
        }
    }
}
