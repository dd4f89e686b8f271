namespace Java.Lang
{
    public class ClassLoader : Object
    {
    }
}
