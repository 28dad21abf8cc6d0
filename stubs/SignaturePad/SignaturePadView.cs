// Small working replacement of the Xamarin signature pad components: touch down, move and up
// draw strokes; the pad keeps their points and renders them onto a bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Bitmap = Android.Graphics.Bitmap;
using Canvas = Android.Graphics.Canvas;
using Color = Android.Graphics.Color;
using Paint = Android.Graphics.Paint;

namespace SignaturePadStub
{
    /// <summary>The pad both components share: caption, prompt, clear label and the strokes.</summary>
    public abstract class SignaturePadBase : RelativeLayout
    {
        readonly List<List<PointF>> strokes = new List<List<PointF>>();

        protected SignaturePadBase(Context context) : base(context)
        {
            Caption = new TextView(context);
            SignaturePrompt = new TextView(context) { Text = "X" };
            ClearLabel = new TextView(context) { Text = "Clear", Visibility = ViewStates.Invisible };
            ClearLabel.Click += (s, e) => Clear();
            AddView(Caption);
            AddView(SignaturePrompt);
            AddView(ClearLabel);
        }

        public TextView Caption { get; }
        public TextView SignaturePrompt { get; }
        public TextView ClearLabel { get; }
        public Color BackgroundColor { get; set; } = Color.White;
        public Color StrokeColor { get; set; } = Color.Black;
        public float StrokeWidth { get; set; } = 2f;

        public bool IsBlank => strokes.All(s => s.Count == 0);

        /// <summary>The points of every stroke, in the order they were drawn.</summary>
        protected PointF[] AllPoints => strokes.SelectMany(s => s).ToArray();

        public void Clear()
        {
            strokes.Clear();
            ClearLabel.Visibility = ViewStates.Invisible;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var point = new PointF(e.GetX(), e.GetY());
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    strokes.Add(new List<PointF> { point });
                    break;
                case MotionEventActions.Move:
                case MotionEventActions.Up:
                    if (strokes.Count == 0) strokes.Add(new List<PointF>());
                    strokes[strokes.Count - 1].Add(point);
                    ClearLabel.Visibility = ViewStates.Visible;
                    break;
            }
            return true;
        }

        /// <summary>
        /// The strokes on the pad's background colour; cropped to the signature (with a margin
        /// of the stroke width) when asked, else from the pad's origin.
        /// </summary>
        public Bitmap GetImage(bool shouldCrop, bool keepAspectRatio)
        {
            // keepAspectRatio has no effect in this stub; the size depends only on the strokes,
            // the stroke width and whether to crop.
            PointF[] points = AllPoints;
            float margin = StrokeWidth * 2;
            float left = shouldCrop && points.Length > 0 ? points.Min(p => p.X) - margin : 0;
            float top = shouldCrop && points.Length > 0 ? points.Min(p => p.Y) - margin : 0;
            float right = points.Length > 0 ? points.Max(p => p.X) + margin : margin;
            float bottom = points.Length > 0 ? points.Max(p => p.Y) + margin : margin;

            Bitmap image = Bitmap.CreateBitmap(Math.Max(1, (int)Math.Ceiling(right - left)), Math.Max(1, (int)Math.Ceiling(bottom - top)), Bitmap.Config.Argb8888);
            using (var canvas = new Canvas(image))
            using (var paint = new Paint { Color = StrokeColor, StrokeWidth = StrokeWidth, AntiAlias = true })
            {
                canvas.DrawColor(BackgroundColor);
                foreach (var stroke in strokes)
                {
                    for (int i = 1; i < stroke.Count; i++)
                        canvas.DrawLine(stroke[i - 1].X - left, stroke[i - 1].Y - top, stroke[i].X - left, stroke[i].Y - top, paint);
                }
            }
            return image;
        }
    }
}

namespace SignaturePad
{
    public class SignaturePadView : SignaturePadStub.SignaturePadBase
    {
        public SignaturePadView(Context context) : base(context)
        {
            BackgroundImageView = new ImageView(context);
            AddView(BackgroundImageView);
        }

        public ImageView BackgroundImageView { get; }
    }
}

namespace Xamarin.Controls
{
    public class SignaturePadView : SignaturePadStub.SignaturePadBase
    {
        public SignaturePadView(Context context) : base(context) { }

        public string SignaturePromptText { get => SignaturePrompt.Text; set => SignaturePrompt.Text = value; }
        public string ClearLabelText { get => ClearLabel.Text; set => ClearLabel.Text = value; }
        public PointF[] Points => AllPoints;
    }
}
