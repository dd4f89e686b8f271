namespace Android.Graphics
{
    public class ComposeShader : Shader
    {
        public ComposeShader(Shader shaderA, Shader shaderB, PorterDuff.Mode mode)
        {
            ShaderA = shaderA;
            ShaderB = shaderB;
            Mode = mode;
        }

        public Shader ShaderA { get; }

        public Shader ShaderB { get; }

        public PorterDuff.Mode Mode { get; }
    }
}
