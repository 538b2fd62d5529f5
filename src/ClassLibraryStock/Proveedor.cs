/*
 * Plain settable record of one supplier: ID, name, business name and address.
 */
namespace ClassLibraryStock
{
    public class Proveedor
    {
        public int IdProveedor { get; set; }
        public string Nombre { get; set; }
        public string RazonSocial { get; set; }
        public string Domicilio { get; set; }
    }
}
