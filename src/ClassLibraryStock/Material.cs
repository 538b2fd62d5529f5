/*
 * Plain settable record of one assembled product: ID, name, date, status text and the stock items
 * it used.
 */
using System;
using System.Collections.Generic;

namespace ClassLibraryStock
{
    public class Material
    {
        public int IdMaterialElaborado { get; set; }
        public string Nombre { get; set; }
        public DateTime Fecha { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// Starts as null, because nothing here creates the list.
        /// </summary>
        public List<Insumo> InsumosUtilizados { get; set; }
    }
}
