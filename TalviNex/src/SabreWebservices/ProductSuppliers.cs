namespace TalviNex.SabreWebservices
{
    /// <summary>Supplier codes of a quote when the search gives none.</summary>
    public enum ProductSuppliers
    {
        INT_TBO_AIR,
        D_LCC
    }
}
