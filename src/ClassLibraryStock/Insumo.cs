/*
 * Plain settable record of one stock item: ID, name, quantity, minimum and group ID.
 */
namespace ClassLibraryStock
{
    public class Insumo
    {
        public int IdInsumo { get; set; }
        public string Nombre { get; set; }
        public int Cantidad { get; set; }
        public int StockMinimo { get; set; }
        public int IdGrupo { get; set; }
    }
}
