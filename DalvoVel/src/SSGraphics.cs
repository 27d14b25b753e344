/*
 * Makes a scaled and rotated copy of a bitmap on a canvas that is filled with a background colour
 * and sized to the rotated bounds, and works out scaled sizes that fit within limits.
 * ReturnScaledAndRotatedBitmap scales the source and finds the rotated bounding box from the image
 * diagonal and the angles of its corners. It then asks Translate where to draw the image so that,
 * once the graphics rotation is applied, the image sits centred on that canvas. RescalePercentage
 * stands alone: it turns one scale factor and a bounding size into separate width and height
 * factors and the rounded size that results.
 */
using System;
using System.Drawing;

namespace DalvoVel
{
    public class SSGraphics
    {
        /// <summary>
        /// Returns a new bitmap that the caller owns. The source bitmap is not disposed here; only
        /// the resized copy made when Scaling is not 1 is disposed.
        /// </summary>
        public static Bitmap ReturnScaledAndRotatedBitmap(Bitmap SourceBitmap, double RotationDeg, float Scaling, Color BackgroundColor)
        {
            // qu receives the remainder of the whole degrees divided by 180: 30 gives 30, 200
            // gives 20, 90 gives 90 and -100 gives -100. It chooses which pair of extents below
            // becomes the canvas width and height.
            System.Math.DivRem((long)RotationDeg, 180, out long qu);
            double BitmapWidth = (SourceBitmap.Width) * Scaling;
            double BitmapHeight = (SourceBitmap.Height) * Scaling;
            Bitmap WrkBitmap;
            // With a scale of exactly 1 the source is drawn directly, so no resampled copy is
            // made.
            if (Scaling == 1.0f)
            {
                WrkBitmap = SourceBitmap;
            }
            else
            {
                WrkBitmap = new Bitmap(SourceBitmap, new Size((int)BitmapWidth, (int)BitmapHeight));
            }
            // The rotated extents come from the full diagonal. A corner that starts at angle θ
            // from an axis ends at θ plus the rotation, and the diagonal's projection onto an axis
            // gives an outer extent of the rotated image.
            double BitmapDiagonalLength = Math.Sqrt(Math.Pow(BitmapWidth, 2) + Math.Pow(BitmapHeight, 2));
            double BitmapDiagonalHalfLength = BitmapDiagonalLength / 2;
            double ThetaInitialTopRotationRad = Math.Atan(BitmapWidth / BitmapHeight);
            double ThetaInitialBottomRotationRad = Math.Atan(BitmapHeight / BitmapWidth);
            double ThetaAfterFullTopRotationRad = SSMath.DegToRad(RotationDeg) + ThetaInitialTopRotationRad;
            double ThetaAfterFullBottomRotationRad = SSMath.DegToRad(RotationDeg) + ThetaInitialBottomRotationRad;
            // Worked for a 100 by 50 image at 0 degrees: the diagonal is about 111.8 and the top
            // angle is atan(2), about 63.4 degrees. This line gives 111.8 × sin 63.4° = 100, and
            // RotatedImageWidthTop gives 111.8 × sin 26.6° = 50, so the canvas is 100 by 50.
            double RotatedImageHeight = Math.Round(Math.Abs(BitmapDiagonalLength * Math.Sin(ThetaAfterFullTopRotationRad)));
            double RotatedImageWidthBottom = Math.Round(Math.Abs(BitmapDiagonalLength * Math.Cos(ThetaAfterFullBottomRotationRad)));
            double RotatedImageWidthTop = Math.Round(Math.Abs(BitmapDiagonalLength * Math.Sin(ThetaAfterFullBottomRotationRad)));
            double RotatedImageHeightBottom = Math.Round(Math.Abs(BitmapDiagonalLength * Math.Cos(ThetaAfterFullTopRotationRad)));

            long RotatedImageWidthSide, RotatedImageHeightSide;
            // At 90 degrees the remainder is 90, so the second pair is used. The absolute cosines
            // of 26.6° + 90° and 63.4° + 90°, times 111.8, give 50 and 100, so a 100 by 50 image
            // gets a 50 by 100 canvas.
            if ((qu >= 0 && qu < 90) || qu < -90)
            {
                RotatedImageWidthSide = (int)RotatedImageHeight;
                RotatedImageHeightSide = (int)RotatedImageWidthTop;
            }
            else
            {
                RotatedImageWidthSide = (int)RotatedImageWidthBottom;
                RotatedImageHeightSide = (int)RotatedImageHeightBottom;
            }

            // create transform graphics object and renderbitmap to put image and whitespace on
            Graphics GrPhContext = Graphics.FromImage(SourceBitmap);
            Bitmap NewlyRenderedBitmap = new Bitmap((int)RotatedImageWidthSide, (int)RotatedImageHeightSide, GrPhContext);
            GrPhContext.Dispose();
            Graphics GrBitmap = Graphics.FromImage(NewlyRenderedBitmap);
            // The whole canvas is painted with BackgroundColor first, so the corners that the
            // rotated image leaves uncovered show that colour.
            RectangleF FillRec = new RectangleF(0.0f, 0.0f, RotatedImageWidthSide, RotatedImageHeightSide);
            using (SolidBrush FillBrush = new SolidBrush(BackgroundColor))
            {
                GrBitmap.FillRectangle(FillBrush, FillRec);
            }
            // Translate gives coordinates in the rotated system, so its rectangle is only correct
            // while the RotateTransform below is active.
            RectangleF newpoint = Translate(BitmapWidth, BitmapHeight, RotatedImageHeightSide, RotatedImageWidthSide, SSMath.DegToRad(RotationDeg));

            GrBitmap.RotateTransform((float)RotationDeg);
            GrBitmap.DrawImage(WrkBitmap, newpoint);
            GrBitmap.ResetTransform();
            GrBitmap.Dispose();
            // Comparing references tells whether the resize above made a copy that belongs to this
            // method.
            if (WrkBitmap != SourceBitmap)
            {
                WrkBitmap.Dispose();
            }
            return NewlyRenderedBitmap;
        }
        public static RectangleF FindRectThatWillFitWithinRotatedRect(RectangleF MasterRectangle, float RotationDeg, float SlaveAspectRatio)
        {
            double InitialHeightRotationTheta;
            double InitialWidthRotationTheta;
            double BitmapDiagonalLength;
            if (SlaveAspectRatio < 1.0f)
            {
                BitmapDiagonalLength = Math.Sqrt(Math.Pow((1.0f / SlaveAspectRatio), 2) + 1);
                InitialHeightRotationTheta = Math.Atan(1.0f / SlaveAspectRatio);
                InitialWidthRotationTheta = Math.Atan(SlaveAspectRatio);

            }
            else
            {

                BitmapDiagonalLength = Math.Sqrt(Math.Pow(SlaveAspectRatio, 2) + 1);
                InitialHeightRotationTheta = Math.Atan(1.0f / SlaveAspectRatio);
                InitialWidthRotationTheta = Math.Atan(SlaveAspectRatio);
            }

            double FinalHeightInitialRotation = SSMath.DegToRad(RotationDeg) + InitialHeightRotationTheta;
            double FinalWidthInitialRotation = SSMath.DegToRad(RotationDeg) + InitialWidthRotationTheta;

            double SinHeightFinalRotation = Math.Abs(Math.Sin(FinalHeightInitialRotation));
            double CosWidthFinalRotation = Math.Abs(Math.Cos(FinalWidthInitialRotation));
            double SinWidthFinalRotation = Math.Abs(Math.Sin(FinalWidthInitialRotation));
            double CosHeightFinalRotation = Math.Abs(Math.Cos(FinalHeightInitialRotation));

            Math.DivRem((long)RotationDeg, 180, out long qu);
            double HeightAdjustmentFactor, WidthAdjustmentFactor;
            if (qu >= 0 && qu <= 90)
            {
                HeightAdjustmentFactor = SinWidthFinalRotation;
                WidthAdjustmentFactor = SinHeightFinalRotation;
            }
            else
            {
                HeightAdjustmentFactor = CosHeightFinalRotation;
                WidthAdjustmentFactor = CosWidthFinalRotation;
            }

            double MasterAspectRatio = MasterRectangle.Width / MasterRectangle.Height;
            double AdjustmentRatio = HeightAdjustmentFactor / WidthAdjustmentFactor;
            return default;
        }

        /// <summary>
        /// Gives the rectangle, in a coordinate system rotated by RotationRad, where a SrcSideWidth
        /// by SrcSideHeight image must be drawn so that its centre falls on the centre of the
        /// destination canvas. Note that the destination height comes before the width in the
        /// parameter list.
        /// </summary>
        public static RectangleF Translate(double SrcSideWidth, double SrcSideHeight, double DestSideHeight, double DestSideWidth, double RotationRad)
        {

            double ThetaTranslateAxisAsInitial = Math.Atan(DestSideWidth / DestSideHeight);
            double ThetaTranslateAxisAsFinal = Math.PI / 2 - RotationRad - ThetaTranslateAxisAsInitial;
            double BitmapDiagonalLength = Math.Sqrt(Math.Pow(DestSideWidth, 2) + Math.Pow(DestSideHeight, 2));
            double BitmapDiagonalHalfLength = BitmapDiagonalLength / 2;

            RectangleF NewRect;
            NewRect = default;
            // The source rectangle is first centred on the origin. Its centre is then moved by
            // half the destination diagonal along the angle π/2 − rotation −
            // atan(DestSideWidth/DestSideHeight). Example: rotation 0 on a 100 by 50 canvas gives
            // about 26.6 degrees and a half diagonal of 55.9, which moves the centre to (50, 25)
            // and the corner to (0, 0).
            NewRect = new RectangleF(0, 0, (float)SrcSideWidth, (float)SrcSideHeight);
            NewRect.X -= NewRect.Width / 2;
            NewRect.Y -= NewRect.Height / 2;
            NewRect.X += (float)BitmapDiagonalHalfLength * (float)Math.Cos(ThetaTranslateAxisAsFinal);
            NewRect.Y += (float)BitmapDiagonalHalfLength * (float)Math.Sin(ThetaTranslateAxisAsFinal);

            return NewRect;
        }

        /// <summary>
        /// Returns OriginalSize scaled by a factor for each axis and reports those factors through
        /// the out parameters. Each factor starts at OriginalScalePercentage and is reduced only on
        /// an axis where the scaled size would exceed MaxBounds. UseMaxSize instead stretches or
        /// shrinks both axes to fill MaxBounds exactly.
        /// </summary>
        public static SizeF RescalePercentage(SizeF OriginalSize, SizeF MaxBounds, float OriginalScalePercentage, bool DoesMaintainAspectRatio, bool UseMaxSize, out float WidthScalePercent, out float HeightScalePercent)
        {
            SizeF NewSize;
            NewSize = default;
            WidthScalePercent = OriginalScalePercentage;
            HeightScalePercent = OriginalScalePercentage;
            NewSize = OriginalSize;
            NewSize.Width *= OriginalScalePercentage;
            NewSize.Height *= OriginalScalePercentage;
            if ((NewSize.Width > MaxBounds.Width))
            {
                WidthScalePercent = OriginalScalePercentage * (MaxBounds.Width / NewSize.Width);
            }
            if ((NewSize.Height > MaxBounds.Height))
            {
                HeightScalePercent = OriginalScalePercentage * (MaxBounds.Height / NewSize.Height);
            }
            if (UseMaxSize)
            {
                WidthScalePercent = OriginalScalePercentage * (MaxBounds.Width / NewSize.Width);
                HeightScalePercent = OriginalScalePercentage * (MaxBounds.Height / NewSize.Height);
            }
            // Keeping the aspect ratio applies the smaller factor to both axes. Example: fitting
            // 200 by 100 into 100 by 100 at factor 1 gives a width factor of 0.5 and a height
            // factor of 1, so both become 0.5 and the result is 100 by 50.
            if (DoesMaintainAspectRatio == true)
            {
                WidthScalePercent = SSMath.Min(WidthScalePercent, HeightScalePercent);
                HeightScalePercent = SSMath.Min(WidthScalePercent, HeightScalePercent);
            }
            // The size is recomputed from OriginalSize, not from the already scaled NewSize, and
            // rounded to whole units.
            NewSize.Width = (float)Math.Round(OriginalSize.Width * WidthScalePercent);
            NewSize.Height = (float)Math.Round(OriginalSize.Height * HeightScalePercent);
            return NewSize;
        }

    }
}
