using Android.Graphics;
using Android.Views;
using Android.Views.Animations;

namespace AnimalSounds.Droid.Helpers
{
    /// <summary>
    /// Rotates a view around its vertical axis about its own centre, between two angles, for a
    /// card-flip effect.
    /// </summary>
    public class Flip3dAnimation: Animation
    {
        private float mFromDegrees;
        private float mToDegrees;

        private float mCenterX;
        private float mCenterY;
        private Camera mCamera;
        // This controls the the direction of the rotation,
        // If it is true, the image will return to its original position,
        // otherwise the image will rotate a full 90 degree.
        private bool mReverse;

        public Flip3dAnimation(View view, int fromDegrees, int toDegrees, bool reverse)
        {
            mFromDegrees = fromDegrees;
            mToDegrees = toDegrees;
            // The centre is read from the view when the animation is built, so the view must
            // already be laid out; a view with zero size rotates about its top-left corner.
            mCenterX = view.Width / 2.0f;
            mCenterY = view.Height / 2.0f;
            mReverse = reverse;
        }

        public override void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
            base.Initialize(width, height, parentWidth, parentHeight);
            // The camera is created here, so the animation must be initialized by the framework
            // before ApplyTransformation runs.
            mCamera = new Camera();
        }

        /// <summary>
        /// One second, an accelerating rotation, and the last frame is kept after the animation
        /// ends.
        /// </summary>
        public void ApplyPropertiesInRotation()
        {
            Duration = 1000;
            FillAfter = true;
            Interpolator = new AccelerateInterpolator();
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // Angle around the y-axis of the rotation at the given time.
            float progress = mReverse ? (1.0f-interpolatedTime) : interpolatedTime;
            // Example: from 0 to 90 with reverse set, at time 0.25 the angle is 0 + 90 * 0.75 =
            // 67.5 degrees.
            float degrees = mFromDegrees + ((mToDegrees - mFromDegrees) * progress);

            var matrix = t.Matrix;

            // Save and Restore keep the rotation from building up on the shared camera across
            // frames.
            mCamera.Save();
            mCamera.RotateY(degrees);
            mCamera.GetMatrix(matrix);
            mCamera.Restore();

            // Shifting the centre to the origin before the rotation and back after it makes the
            // turn happen about the view's centre.
            matrix.PreTranslate(-mCenterX, -mCenterY);
            matrix.PostTranslate(mCenterX, mCenterY);
        }

    }
}
