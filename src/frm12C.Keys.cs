/*
 * Provides the image lists and the grid of picture-button keys for a calculator-style form, plus
 * its load and close handlers and a small bitmap loader. Each key property hands its Click event
 * to one shared ClickButton handler: the subscription is moved from the old control to the new one
 * whenever the property is assigned. On load, images and saved data are restored before the
 * screen's shape picks a landscape or portrait layout, and a flag is raised only once all of that
 * has finished. Closing saves data, drops a static reference held in Module2 and ends the
 * application.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CalbeZo;

namespace CalbeZo
{
    public partial class frm12C : Form
    {
        /// <summary>
        /// Plain wrapper over a backing field with no event wiring. The setter carries
        /// MethodImplOptions.Synchronized, so it locks on this form instance, but the getter takes
        /// no lock.
        /// </summary>
        internal virtual ImageList EnterList1
        {
            get { return _EnterList1; }
            // The lock covers only the assignment itself. Two threads assigning at once are
            // serialized, but a reader can still see either value.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _EnterList1 = value; }
        }

        /// <summary>
        /// Same shape as the other image list properties: synchronized setter, unsynchronized
        /// getter, and no side effects on assignment.
        /// </summary>
        internal virtual ImageList LandList
        {
            get { return _LandList; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _LandList = value; }
        }

        /// <summary>
        /// A third image list kept exactly like the two above, so replacing it changes nothing else
        /// on the form.
        /// </summary>
        internal virtual ImageList TopList
        {
            get { return _TopList; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TopList = value; }
        }

        /// <summary>
        /// Every PictureButton property below follows this pattern. Assigning a control moves the
        /// Click subscription from the previous control to the new one, so only the currently held
        /// button raises ClickButton. Because the setter is synchronized, the detach, store and
        /// attach steps run as one unit under the form's lock.
        /// </summary>
        internal virtual PictureButton cmdBackdrop
        {
            get { return _cmdBackdrop; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Detaching first means a replaced button stops calling ClickButton. If the same
                // button is assigned again, the -= here and the += below leave exactly one
                // subscription rather than two.
                if (_cmdBackdrop != null) _cmdBackdrop.Click -= ClickButton;
                // Assigning null is allowed. The old button is detached above and the null check
                // below skips wiring, so the property ends up holding no handler at all.
                _cmdBackdrop = value;
                // The handler is attached only for a non-null control, so ClickButton never needs
                // to handle a missing button from this path.
                if (_cmdBackdrop != null) _cmdBackdrop.Click += ClickButton;
            }
        }

        /// <summary>
        /// All keys share the one ClickButton handler. That handler can only tell which key was
        /// pressed from the sender it receives, so a key's identity lives in the control object,
        /// not in a separate handler.
        /// </summary>
        internal virtual PictureButton cmdamort
        {
            get { return _cmdamort; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdamort != null) _cmdamort.Click -= ClickButton;
                _cmdamort = value;
                if (_cmdamort != null) _cmdamort.Click += ClickButton;
            }
        }

        /// <summary>
        /// Same detach-then-attach wiring. Replacing this control at run time moves its clicks to
        /// the new instance without leaving the old one live.
        /// </summary>
        internal virtual PictureButton cmdint
        {
            get { return _cmdint; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdint != null) _cmdint.Click -= ClickButton;
                _cmdint = value;
                if (_cmdint != null) _cmdint.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdnpv
        {
            get { return _cmdnpv; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdnpv != null) _cmdnpv.Click -= ClickButton;
                _cmdnpv = value;
                if (_cmdnpv != null) _cmdnpv.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdrnd
        {
            get { return _cmdrnd; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdrnd != null) _cmdrnd.Click -= ClickButton;
                _cmdrnd = value;
                if (_cmdrnd != null) _cmdrnd.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdirr
        {
            get { return _cmdirr; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdirr != null) _cmdirr.Click -= ClickButton;
                _cmdirr = value;
                if (_cmdirr != null) _cmdirr.Click += ClickButton;
            }
        }

        /// <summary>
        /// Like every key here, this button has no handler of its own. Any per-key behaviour must
        /// be chosen inside ClickButton from its sender.
        /// </summary>
        internal virtual PictureButton cmdSto
        {
            get { return _cmdSto; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdSto != null) _cmdSto.Click -= ClickButton;
                _cmdSto = value;
                if (_cmdSto != null) _cmdSto.Click += ClickButton;
            }
        }

        /// <summary>
        /// Identical wiring to the neighbouring keys. Changing the handler for one key means
        /// changing these setters or ClickButton, since all of them attach the same method.
        /// </summary>
        internal virtual PictureButton cmdRcl
        {
            get { return _cmdRcl; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdRcl != null) _cmdRcl.Click -= ClickButton;
                _cmdRcl = value;
                if (_cmdRcl != null) _cmdRcl.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdprice
        {
            get { return _cmdprice; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdprice != null) _cmdprice.Click -= ClickButton;
                _cmdprice = value;
                if (_cmdprice != null) _cmdprice.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdytm
        {
            get { return _cmdytm; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdytm != null) _cmdytm.Click -= ClickButton;
                _cmdytm = value;
                if (_cmdytm != null) _cmdytm.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdSL
        {
            get { return _cmdSL; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdSL != null) _cmdSL.Click -= ClickButton;
                _cmdSL = value;
                if (_cmdSL != null) _cmdSL.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdsoyd
        {
            get { return _cmdsoyd; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdsoyd != null) _cmdsoyd.Click -= ClickButton;
                _cmdsoyd = value;
                if (_cmdsoyd != null) _cmdsoyd.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdDB
        {
            get { return _cmdDB; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdDB != null) _cmdDB.Click -= ClickButton;
                _cmdDB = value;
                if (_cmdDB != null) _cmdDB.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdCHS
        {
            get { return _cmdCHS; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdCHS != null) _cmdCHS.Click -= ClickButton;
                _cmdCHS = value;
                if (_cmdCHS != null) _cmdCHS.Click += ClickButton;
            }
        }

        /// <summary>
        /// Same pattern. The getter returns the backing field directly and does not take the lock.
        /// </summary>
        internal virtual PictureButton cmdEEX
        {
            get { return _cmdEEX; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdEEX != null) _cmdEEX.Click -= ClickButton;
                _cmdEEX = value;
                if (_cmdEEX != null) _cmdEEX.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdRS
        {
            get { return _cmdRS; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdRS != null) _cmdRS.Click -= ClickButton;
                _cmdRS = value;
                if (_cmdRS != null) _cmdRS.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdclE
        {
            get { return _cmdclE; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdclE != null) _cmdclE.Click -= ClickButton;
                _cmdclE = value;
                if (_cmdclE != null) _cmdclE.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdclx
        {
            get { return _cmdclx; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdclx != null) _cmdclx.Click -= ClickButton;
                _cmdclx = value;
                if (_cmdclx != null) _cmdclx.Click += ClickButton;
            }
        }

        /// <summary>
        /// The digit keys use the same shared handler as the operation keys. Nothing in these
        /// properties separates digits from functions.
        /// </summary>
        internal virtual PictureButton cmd7
        {
            get { return _cmd7; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd7 != null) _cmd7.Click -= ClickButton;
                _cmd7 = value;
                if (_cmd7 != null) _cmd7.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd8
        {
            get { return _cmd8; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd8 != null) _cmd8.Click -= ClickButton;
                _cmd8 = value;
                if (_cmd8 != null) _cmd8.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd9
        {
            get { return _cmd9; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd9 != null) _cmd9.Click -= ClickButton;
                _cmd9 = value;
                if (_cmd9 != null) _cmd9.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmddiv
        {
            get { return _cmddiv; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmddiv != null) _cmddiv.Click -= ClickButton;
                _cmddiv = value;
                if (_cmddiv != null) _cmddiv.Click += ClickButton;
            }
        }

        /// <summary>
        /// Same detach, store and attach sequence under the instance lock.
        /// </summary>
        internal virtual PictureButton cmdRDown
        {
            get { return _cmdRDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdRDown != null) _cmdRDown.Click -= ClickButton;
                _cmdRDown = value;
                if (_cmdRDown != null) _cmdRDown.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdSwap
        {
            get { return _cmdSwap; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdSwap != null) _cmdSwap.Click -= ClickButton;
                _cmdSwap = value;
                if (_cmdSwap != null) _cmdSwap.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdBS
        {
            get { return _cmdBS; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdBS != null) _cmdBS.Click -= ClickButton;
                _cmdBS = value;
                if (_cmdBS != null) _cmdBS.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd4
        {
            get { return _cmd4; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd4 != null) _cmd4.Click -= ClickButton;
                _cmd4 = value;
                if (_cmd4 != null) _cmd4.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd5
        {
            get { return _cmd5; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd5 != null) _cmd5.Click -= ClickButton;
                _cmd5 = value;
                if (_cmd5 != null) _cmd5.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd6
        {
            get { return _cmd6; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd6 != null) _cmd6.Click -= ClickButton;
                _cmd6 = value;
                if (_cmd6 != null) _cmd6.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdmult
        {
            get { return _cmdmult; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdmult != null) _cmdmult.Click -= ClickButton;
                _cmdmult = value;
                if (_cmdmult != null) _cmdmult.Click += ClickButton;
            }
        }

        /// <summary>
        /// Same wiring as the other keys. Any modifier-style state would have to be kept by
        /// ClickButton, since this property only stores the control.
        /// </summary>
        internal virtual PictureButton cmdgoldf
        {
            get { return _cmdgoldf; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdgoldf != null) _cmdgoldf.Click -= ClickButton;
                _cmdgoldf = value;
                if (_cmdgoldf != null) _cmdgoldf.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdbluef
        {
            get { return _cmdbluef; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdbluef != null) _cmdbluef.Click -= ClickButton;
                _cmdbluef = value;
                if (_cmdbluef != null) _cmdbluef.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdEqualTo
        {
            get { return _cmdEqualTo; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdEqualTo != null) _cmdEqualTo.Click -= ClickButton;
                _cmdEqualTo = value;
                if (_cmdEqualTo != null) _cmdEqualTo.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd1
        {
            get { return _cmd1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd1 != null) _cmd1.Click -= ClickButton;
                _cmd1 = value;
                if (_cmd1 != null) _cmd1.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd2
        {
            get { return _cmd2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd2 != null) _cmd2.Click -= ClickButton;
                _cmd2 = value;
                if (_cmd2 != null) _cmd2.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmd3
        {
            get { return _cmd3; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd3 != null) _cmd3.Click -= ClickButton;
                _cmd3 = value;
                if (_cmd3 != null) _cmd3.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdsub
        {
            get { return _cmdsub; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdsub != null) _cmdsub.Click -= ClickButton;
                _cmdsub = value;
                if (_cmdsub != null) _cmdsub.Click += ClickButton;
            }
        }

        /// <summary>
        /// Also routed to ClickButton rather than to a dedicated close handler. Any exit behaviour
        /// for this button therefore depends on what that shared handler does with it.
        /// </summary>
        internal virtual PictureButton cmdExit
        {
            get { return _cmdExit; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdExit != null) _cmdExit.Click -= ClickButton;
                _cmdExit = value;
                if (_cmdExit != null) _cmdExit.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdshow
        {
            get { return _cmdshow; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdshow != null) _cmdshow.Click -= ClickButton;
                _cmdshow = value;
                if (_cmdshow != null) _cmdshow.Click += ClickButton;
            }
        }

        /// <summary>
        /// Same pattern as the other digit keys.
        /// </summary>
        internal virtual PictureButton cmd0
        {
            get { return _cmd0; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmd0 != null) _cmd0.Click -= ClickButton;
                _cmd0 = value;
                if (_cmd0 != null) _cmd0.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmddec
        {
            get { return _cmddec; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmddec != null) _cmddec.Click -= ClickButton;
                _cmddec = value;
                if (_cmddec != null) _cmddec.Click += ClickButton;
            }
        }

        internal virtual PictureButton cmdE
        {
            get { return _cmdE; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdE != null) _cmdE.Click -= ClickButton;
                _cmdE = value;
                if (_cmdE != null) _cmdE.Click += ClickButton;
            }
        }

        /// <summary>
        /// Last key property. It follows the same rule: at most one ClickButton subscription,
        /// attached to whichever non-null button is currently stored.
        /// </summary>
        internal virtual PictureButton cmdadd
        {
            get { return _cmdadd; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdadd != null) _cmdadd.Click -= ClickButton;
                _cmdadd = value;
                if (_cmdadd != null) _cmdadd.Click += ClickButton;
            }
        }

        /// <summary>
        /// Runs after the form has closed. The steps go in order: save while the form's fields are
        /// still reachable, force a collection, clear the static reference in Module2, then end the
        /// application.
        /// </summary>
        private void frm12C_Closed(object sender, EventArgs e)
        {
            // Comes first so it still sees the current state of the form's fields before anything
            // is released.
            Save_Data();
            // Forces an immediate garbage collection. It does not dispose the form, and objects
            // still referenced elsewhere survive it.
            GC.Collect();
            // Clears a static reference, so Module2 no longer holds this object after the form has
            // closed.
            Module2.main1 = null;
            // Ends all message loops of the application, so closing this form shuts the whole
            // program down rather than only this window.
            Application.Exit();
        }

        /// <summary>
        /// Order matters here. Images come first, then the error text is hidden, then saved data is
        /// read, then the layout is chosen, and only after all of that is the flag set and the form
        /// raised.
        /// </summary>
        private void frm12C_Load(object sender, EventArgs e)
        {
            // Runs before any layout code, so the landscape and portrait routines below run with
            // the images already loaded.
            LoadImages();
            // The error text starts hidden on every load, whatever state was saved before.
            txtError.Visible = false;
            // Saved state is loaded before LandScape or Portrait runs, so the layout step sees the
            // restored values.
            Load_Data();

            // Chooses the layout from the primary screen only, comparing full bounds rather than
            // the working area. For example, 1920 by 1080 gives LandScape, while 1080 by 1920
            // gives Portrait.
            if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
                LandScape();
            else
            {
                // Also covers a square screen: with width equal to height, such as 1000 by 1000,
                // the strict greater-than test fails and Portrait is used.
                Portrait();
            }

            // Set only after images, saved data and layout are all in place. Any code reading this
            // flag during those steps still sees it as false.
            bool_Initialize = true;
            // Raises the form above other windows in z-order once loading has finished.
            BringToFront();
        }

        /// <summary>
        /// Loads the image at filepath and returns it. The colour, size and position arguments are
        /// not read by this body. The returned Bitmap belongs to the caller, who must dispose it.
        /// </summary>
        public Bitmap MakeBitmap(Color color, int width, int height, int x, int y, string filepath)
        {
            // Throws if the path does not name a readable image. A Bitmap built from a file keeps
            // that file locked until the Bitmap is disposed.
            var image = new Bitmap(filepath);
            // A Graphics object is created on the loaded image, which requires a pixel format that
            // GDI+ can draw into.
            Graphics g = Graphics.FromImage(image);
            // Disposed at once without drawing, so the image leaves this method with the pixels it
            // was loaded with.
            g.Dispose();
            // The Bitmap is returned undisposed. Disposing it here would hand the caller an
            // unusable image.
            return image;
        }
    }
}
