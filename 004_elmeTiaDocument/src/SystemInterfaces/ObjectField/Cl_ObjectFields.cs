namespace elmeTia.SystemInterfaces.ObjectField
{
    /// <summary>
    /// Pola obiektu Sfery podanego typu.
    /// </summary>
    public class Cl_ObjectFields<T> : I_ObjectField where T : class
    {
        private readonly T vrcSferaObject;

        public Cl_ObjectFields(T vrpSferaObject)
        {
            vrcSferaObject = vrpSferaObject;
        }
    }
}
