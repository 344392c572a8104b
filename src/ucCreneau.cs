/*
 * Draws one time slot of a day as a horizontal bar where each pixel stands for two minutes, so the
 * 0 to 720 pixel track covers 00:00 to 24:00 of a fixed reference day. A slot is built from a
 * pixel anchor or from a string of two minutes-then-hours times. The mouse then moves or resizes
 * it, a double-click edits its times, and the Delete key removes it. Avant and Apres link it to
 * neighbouring slots, whose edges bound moves and resizes, and Debut and Fin are recomputed from
 * the pixel edges after each change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Visor {
    public partial class ucCreneau : UserControl {
        private enum TypeDeplacement {
            Aucun,
            Lateral,
            Droite,
            Gauche
        }

        public delegate void SelectionChangedHandler(ucCreneau sender);

        public delegate void DeleteHandler(ucCreneau sender);
        #region Variables privées
        /// <summary>
        /// Set by the pixel constructor and used by SetX as the fixed edge. A mouse press
        /// overwrites it with the press point in the control's own coordinates, for use during
        /// drags.
        /// </summary>
        private Point Depart;

        private ucCreneau.TypeDeplacement Deplacement;

        /// <summary>
        /// Neighbouring slots. A null neighbour means the track edge (0 or 720) bounds that side
        /// instead.
        /// </summary>
        public ucCreneau Avant;

        public ucCreneau Apres;

        public DateTime Debut;

        public DateTime Fin;
        #endregion

        private ucCreneau.SelectionChangedHandler selectionChangedHandler;

        private ucCreneau.DeleteHandler deleteHandler;

        public event ucCreneau.SelectionChangedHandler SelectionChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.selectionChangedHandler = this.selectionChangedHandler + value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.selectionChangedHandler = this.selectionChangedHandler - value;
            }
        }

        public event ucCreneau.DeleteHandler OnDelete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.deleteHandler = this.deleteHandler + value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.deleteHandler = this.deleteHandler - value;
            }
        }

        public ucCreneau(System.Drawing.Point location) {
            this.InitializeComponent();
            this.Depart = location;
            this.Location = location;
            // Width is still the designer's 1 pixel at this point, so the slot starts as a
            // 2-minute span at the anchor.
            this.UpdateHeures();
            this.tip.UseFading = false;
            this.tip.UseAnimation = false;
            this.tip.ShowAlways = true;
            this.tip.ToolTipIcon = ToolTipIcon.Info;
        }

        public ucCreneau(string creneau) {
            this.InitializeComponent();
            // The first four characters give the start and the rest give the end, so creneau needs
            // at least four characters. For example, "30080012" gives 08:30 and 12:00, which
            // yields X 255 and width 105.
            this.Debut = this.GetHeure(creneau.Substring(0, 4));
            this.Fin = this.GetHeure(creneau.Substring(4));
            this.Depart = new System.Drawing.Point(this.GetX(this.Debut), 5);
            this.Location = this.Depart;
            this.Width = this.GetX(this.Fin) - this.Depart.X;
            this.tip.UseFading = false;
            this.tip.UseAnimation = false;
            this.tip.ShowAlways = true;
            this.tip.ToolTipIcon = ToolTipIcon.Info;
        }

        private DateTime GetHeure(int X) {
            // Each pixel is two minutes, so X 720 gives 1440 minutes, which is midnight of the
            // following day; GetHeureFin writes that back as "0024".
            return new DateTime(2000, 1, 1) + new TimeSpan(0, X * 2, 0);
        }

        private DateTime GetHeure(string heure) {
            try {
                // Takes four characters, minutes first and then hours, so "1514" is 14:15. "0024"
                // maps to midnight of the next day because 24 is not a valid hour, and any parse
                // or range error falls back to 00:00 of the reference day.
                if (heure == "0024")
                    return new DateTime(2000, 1, 2, 0, 0, 0);
                return new DateTime(2000, 1, 1, int.Parse(heure.Substring(2)), int.Parse(heure.Substring(0, 2)), 0);
            } catch {
                return new DateTime(2000, 1, 1);
            }
        }

        private int GetX(DateTime heure) {
            // The cast applies to TotalMinutes before the division, so odd minutes round down:
            // 08:31 is 511 minutes, which gives pixel 255, the same as 08:30.
            return (int)(heure - new DateTime(2000, 1, 1)).TotalMinutes / 2;
        }

        public void SetX(int X) {
            // Depart.X is the fixed edge and X is the moving one. An X equal to Depart.X collapses
            // the slot to 1 pixel; otherwise X is clamped to the neighbours and the bar spans
            // between the two, so Depart.X 100 and X 80 give left 80 and width 20.
            if (X == this.Depart.X) {
                this.Width = 1;
            } else {
                if (X < this.GetMin())
                    X = this.GetMin();
                if (X > this.GetMax())
                    X = this.GetMax();
                if (X < this.Depart.X) {
                    this.Bounds = new Rectangle(X, this.Top, this.Depart.X - X, this.Height);
                } else {
                    this.Bounds = new Rectangle(this.Depart.X, this.Top, X - this.Depart.X, this.Height);
                }
            }
            this.UpdateHeures();
        }

        private int GetMin() {
            if (this.Avant != null)
                return this.Avant.Right;
            return 0;
        }

        private int GetMax() {
            // Without a right neighbour the limit is 720, the pixel for 24:00.
            if (this.Apres != null)
                return this.Apres.Left;
            else
                return 720;
        }

        private void ucCreneau_Enter(object sender, EventArgs e) {
            this.BackColor = Color.LightGreen;
            this.AfficheTip();
            // Selection is signalled only after the highlight and tooltip are shown. With no
            // subscriber, the event is skipped.
            if (this.selectionChangedHandler == null)
                return;
            this.selectionChangedHandler(this);
        }

        private ToolTip tip = new ToolTip();

        private string strA = " " + Langues.GetTraduction("strA") + " ";

        private void ucCreneau_Leave(object sender, EventArgs e) {
            this.BackColor = Color.Green;
            this.tip.Hide((IWin32Window)this);
        }

        private void ucCreneau_MouseDown(object sender, MouseEventArgs e) {
            this.Depart = e.Location;
            this.Deplacement = this.GetTypeDeplacement(e.X);
        }

        private ucCreneau.TypeDeplacement GetTypeDeplacement(int X) {
            // A 5-pixel band at each edge resizes the bar and the middle moves it. The left test
            // runs first, so on a bar under 10 pixels wide most of it grabs the left edge.
            if (X < 5)
                return ucCreneau.TypeDeplacement.Gauche;
            if (X > this.Width - 5)
                return ucCreneau.TypeDeplacement.Droite;
            else
                return ucCreneau.TypeDeplacement.Lateral;
        }

        private void ucCreneau_MouseMove(object sender, MouseEventArgs e) {
            switch (this.Deplacement) {
                case ucCreneau.TypeDeplacement.Lateral: {
                        // e.X is in the control's coordinates and the control moves with the
                        // pointer, so the offset from the grab point Depart.X is the step to
                        // apply. The two clamps keep the whole bar between the neighbours.
                        if (e.X == this.Depart.X)
                            return;
                        Point point = this.Location;
                        if (e.X < this.Depart.X)
                            point.X -= this.Depart.X - e.X;
                        else
                            point.X += e.X - this.Depart.X;
                        if (point.X < this.GetMin())
                            point.X = this.GetMin();
                        if (point.X + this.Width > this.GetMax())
                            point.X = this.GetMax() - this.Width;
                        this.Location = point;
                        this.UpdateHeures();
                        this.AfficheTip();
                        break;
                    }
                case ucCreneau.TypeDeplacement.Gauche: {
                        Rectangle bounds1 = this.Bounds;
                        // e.X is measured from the current left edge, so adding it puts that edge
                        // under the pointer. The right edge stays fixed and the width never drops
                        // below 1 pixel.
                        bounds1.X += e.X;
                        if (bounds1.X < this.GetMin())
                            bounds1.X = this.GetMin();
                        if (bounds1.X >= this.Right)
                            bounds1.X = this.Right - 1;
                        bounds1.Width = this.Right - bounds1.X;
                        this.Bounds = bounds1;
                        this.UpdateHeures();
                        this.AfficheTip();
                        break;
                    }
                case ucCreneau.TypeDeplacement.Droite: {
                        Rectangle bounds2 = this.Bounds;
                        // Setting the width to e.X puts the right edge under the pointer. The
                        // width is capped at the right limit, and a pointer at or left of the left
                        // edge leaves 1 pixel.
                        bounds2.Width = e.X;
                        if (bounds2.Right > this.GetMax())
                            bounds2.Width = this.GetMax() - this.Left;
                        if (e.X <= 0)
                            bounds2.Width = 1;
                        this.Bounds = bounds2;
                        this.UpdateHeures();
                        this.AfficheTip();
                        break;
                    }
                case ucCreneau.TypeDeplacement.Aucun:
                    // With no drag in progress only the cursor changes, showing resize arrows
                    // within 5 pixels of either edge.
                    this.Cursor = e.X >= 5 && e.X <= this.Width - 5 ? Cursors.Default : Cursors.SizeWE;
                    break;
            }
        }

        private void ucCreneau_MouseUp(object sender, MouseEventArgs e) {
            this.Deplacement = ucCreneau.TypeDeplacement.Aucun;
        }

        private void AfficheTip() {
            this.tip.Show(this.Debut.ToString("HH:mm") + this.strA + this.Fin.ToString("HH:mm"), (IWin32Window)this, new Point(this.Width / 2 - 45, -60));
        }

        private void ucCreneau_DoubleClick(object sender, EventArgs e) {
            FrmHeureCreneau frmHeureCreneau = new FrmHeureCreneau(Cursor.Position, this.Debut, this.Fin);
            if (frmHeureCreneau.ShowDialog() == DialogResult.OK) {
                if (frmHeureCreneau.DemandeSuppression) {
                    if (this.deleteHandler == null)
                        return;
                    this.deleteHandler(this);
                } else {
                    // The edited times are clamped so the slot cannot start before the previous
                    // slot ends or end after the next one starts. The bounds are then rebuilt from
                    // those times through GetX.
                    if (this.Avant != null)
                        this.Debut = !(frmHeureCreneau.Debut < this.Avant.Fin) ? frmHeureCreneau.Debut : this.Avant.Fin;
                    else
                        this.Debut = frmHeureCreneau.Debut;
                    if (this.Apres != null) {
                        this.Fin = !(frmHeureCreneau.Fin > this.Apres.Debut) ? frmHeureCreneau.Fin : this.Apres.Debut;
                    } else {
                        this.Fin = frmHeureCreneau.Fin;
                    }
                    this.Bounds = new Rectangle(this.GetX(this.Debut), this.Top, this.GetX(this.Fin) - this.GetX(this.Debut), this.Height);
                    this.AfficheTip();
                }
            } else
                this.AfficheTip();
        }

        private void ucCreneau_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Delete || this.deleteHandler == null)
                return;
            this.deleteHandler(this);
        }

        private void UpdateHeures() {
            this.Debut = this.GetHeure(this.Left);
            this.Fin = this.GetHeure(this.Right);
        }

        public string GetHeureDebut() {
            // Uses the same minutes-then-hours layout that GetHeure(string) parses, so the string
            // round-trips.
            return this.Debut.ToString("mmHH");
        }

        public string GetHeureFin() {
            // An end at 24:00 is stored on day 2, whose "mmHH" form would be "0000", so the code
            // returns "0024" instead.
            if (this.Fin.Day == 2)
                return "0024";
            else
                return this.Fin.ToString("mmHH");
        }
    }
}
