namespace Android.Graphics
{
    public partial class Shader : Java.Lang.Object
    {
        public Matrix LocalMatrix { get; set; }

        /// <summary>
        /// Keeps the given matrix object, so later changes to it show here; Android copies it and
        /// treats an identity matrix as none.
        /// </summary>
        public void SetLocalMatrix(Matrix matrix) => LocalMatrix = matrix;
    }
}
