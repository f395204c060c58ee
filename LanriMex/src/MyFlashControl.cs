/*
 * Relays mouse clicks and double clicks on the ActiveX Flash control to two custom events whose
 * handlers are stored in the inherited Events list. The constructor subscribes OnClick and
 * OnDoubleClick to the control's own mouse events, and those methods invoke the stored handlers.
 */
using System;
using System.Windows.Forms;

namespace LanriMex
{
    public class MyFlashControl : AxShockwaveFlashObjects.AxShockwaveFlash
    {
        /// <summary>
        /// These keys are compared by reference, and the same static keys are shared by every
        /// instance.
        /// </summary>
        private static readonly object onClick = new object();
        private static readonly object onDoubleClick = new object();

        public MyFlashControl()
        {
            // The control is passed as the sender, and the mouse arguments are passed as
            // EventArgs.
            this.MouseClick += OnClick;
            this.MouseDoubleClick += OnDoubleClick;
        }

        public event EventHandler ButtonOnClick
        {
            add
            {
                base.Events.AddHandler(onClick, value);
            }
            remove
            {
                base.Events.RemoveHandler(onClick, value);
            }
        }

        public event EventHandler ButtonOnDouleClieck
        {
            add
            {
                base.Events.AddHandler(onDoubleClick, value);
            }
            remove
            {
                base.Events.RemoveHandler(onDoubleClick, value);
            }
        }

        protected virtual void OnClick(object o, MouseEventArgs e)
        {
            // A null lookup means no handler was added, so the click is ignored.
            EventHandler handler = base.Events[onClick] as EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnDoubleClick(object o, MouseEventArgs e)
        {
            EventHandler handler = base.Events[onDoubleClick] as EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Calling base keeps MouseDoubleClick raised, and OnDoubleClick depends on that event.
            base.OnMouseDoubleClick(e);
        }
    }
}
