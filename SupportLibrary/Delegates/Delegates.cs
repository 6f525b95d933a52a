namespace SupportLibrary.Delegates
{
    public delegate void dVoidMethod();

    public delegate void dVoidMethodObjectArray(object[] parameters);
}
