/*
 * Runs a console menu for tracking supplies and assembling finished products from them, with all
 * data held in static lists for the life of the process. Main loops over the menu and calls one
 * action per option until option 4 ends the loop. Registering picks a supply name from a fixed
 * catalog, reads its stock figures and a provider, and appends both. Assembling picks a product
 * name, then repeatedly picks registered supplies and subtracts the requested amounts, recording a
 * copy of each use on the product. The stock view reads the same lists, so it reflects every
 * earlier registration and deduction, and all numeric input goes through LeerEntero.
 */
using System;
using System.Collections.Generic;
using ClassLibraryStock;
using System.Linq;

namespace ConsoleAppStock
{
    internal class Program
    {
        /// <summary>
        /// These lists are shared by every menu action; this file only appends to them and never
        /// removes, so Count + 1 always gives the next unused id.
        /// </summary>
        private static List<Insumo> insumos = new List<Insumo>();
        private static List<Proveedor> proveedores = new List<Proveedor>();
        private static List<Material> materiales = new List<Material>();

        /// <summary>
        /// The number shown to the user is the index plus one, so choice 2 maps to index 1.
        /// </summary>
        private static List<string> insumosPredefinidos = new List<string> {"Aluminio fundido", "Columna recta 2.70 m", "Columna recta 3.00 m", "Vidrio rojo", "Vidrio verde"};
        private static List<string> materialesPredefinidos = new List<string> {"Semáforo silencioso", "Semáforo cuenta regresiva"};

        static void Main(string[] args)
        {
            bool salir = false;

            while (!salir)
            {
                Console.Clear();
                Console.WriteLine("--- MENÚ PRINCIPAL ---");
                Console.WriteLine("1. Registrar insumo predefinido");
                Console.WriteLine("2. Ensamblar material terminado");
                Console.WriteLine("3. Mostrar stock y materiales ensamblados");
                Console.WriteLine("4. Salir");
                Console.Write("Seleccione una opción: ");
                string opcion = Console.ReadLine();

                // The input is compared as text, so " 1" or "01" falls to the invalid branch.
                switch (opcion)
                {
                    case "1":
                        RegistrarInsumoPredefinido();
                        break;
                    case "2":
                        EnsamblarMaterial();
                        break;
                    case "3":
                        MostrarStock();
                        break;
                    case "4":
                        salir = true;
                        break;
                    default:
                        Console.WriteLine("Opción inválida. Presione Enter para continuar.");
                        // Waiting for Enter keeps the message on screen until the next pass clears
                        // it.
                        Console.ReadLine();
                        break;
                }
            }
        }

        static void RegistrarInsumoPredefinido()
        {
            Console.Clear();
            Console.WriteLine("--- INSUMOS DISPONIBLES PARA REGISTRAR ---");
            for (int i = 0; i < insumosPredefinidos.Count; i++)
                Console.WriteLine($"{i + 1}. {insumosPredefinidos[i]}");

            Console.Write("Seleccione el ID del insumo: ");
            // LeerEntero asks again on empty or non-numeric input, as does every numeric prompt
            // below.
            int idSeleccionado = LeerEntero();

            if (idSeleccionado < 1 || idSeleccionado > insumosPredefinidos.Count)
            {
                Console.WriteLine("ID inválido.");
                Console.ReadLine();
                return;
            }

            string nombreInsumo = insumosPredefinidos[idSeleccionado - 1];

            // The id comes from the list size: with two supplies already registered, this one gets
            // 3.
            Insumo insumo = new Insumo
            {
                IdInsumo = insumos.Count + 1,
                Nombre = nombreInsumo
            };

            Console.Write("Cantidad en stock: ");
            // Stock, minimum and group are taken as typed, so negative values are accepted; only
            // the parse is checked.
            insumo.Cantidad = LeerEntero();
            Console.Write("Stock mínimo: ");
            insumo.StockMinimo = LeerEntero();
            Console.Write("ID de grupo (número): ");
            insumo.IdGrupo = LeerEntero();

            Console.WriteLine("\n--- Datos del proveedor ---");
            Proveedor proveedor = new Proveedor();
            // Both ids are Count + 1, and this method is the only place that grows either list, so
            // a supply and its provider get the same number.
            proveedor.IdProveedor = proveedores.Count + 1;
            Console.Write("Nombre proveedor: ");
            proveedor.Nombre = Console.ReadLine();
            Console.Write("Razón social: ");
            proveedor.RazonSocial = Console.ReadLine();
            Console.Write("Domicilio: ");
            proveedor.Domicilio = Console.ReadLine();

            // Both lists are added to only after every input is read.
            proveedores.Add(proveedor);
            insumos.Add(insumo);

            Console.WriteLine("Insumo registrado correctamente.");
            Console.ReadLine();
        }

        static void EnsamblarMaterial()
        {
            Console.Clear();
            Console.WriteLine("--- MATERIALES DISPONIBLES ---");
            for (int i = 0; i < materialesPredefinidos.Count; i++)
                Console.WriteLine($"{i + 1}. {materialesPredefinidos[i]}");

            Console.Write("Seleccione el ID del material a ensamblar: ");
            int idSeleccionado = LeerEntero();

            if (idSeleccionado < 1 || idSeleccionado > materialesPredefinidos.Count)
            {
                Console.WriteLine("ID inválido.");
                Console.ReadLine();
                return;
            }

            string nombreMaterial = materialesPredefinidos[idSeleccionado - 1];

            // The product is built before the supply check and is simply discarded if nothing is
            // registered; Fecha records when the product was chosen, not when the parts were
            // taken.
            Material material = new Material
            {
                IdMaterialElaborado = materiales.Count + 1,
                Nombre = nombreMaterial,
                Fecha = DateTime.Now,
                Estado = "Terminado"
            };

            if (insumos.Count == 0)
            {
                Console.WriteLine("No hay insumos registrados.");
                Console.ReadLine();
                return;
            }

            Console.WriteLine("\n--- INSUMOS DISPONIBLES ---");
            foreach (var ins in insumos)
                Console.WriteLine($"ID: {ins.IdInsumo} - {ins.Nombre} (Stock: {ins.Cantidad})");

            Console.Write("\n¿Cuántos insumos va a usar?: ");
            int cantidad = LeerEntero();

            // With zero or a negative count no part would be used, so no product is recorded.
            if (cantidad < 1)
            {
                Console.WriteLine("Cantidad inválida.");
                Console.ReadLine();
                return;
            }

            List<Insumo> usados = new List<Insumo>();

            for (int i = 0; i < cantidad; i++)
            {
                Console.Write("ID del insumo a usar: ");
                int idIns = LeerEntero();
                // The lookup matches the ids of registered supplies, not the catalog numbers shown
                // during registration.
                var insSel = insumos.FirstOrDefault(x => x.IdInsumo == idIns);

                if (insSel == null)
                {
                    Console.WriteLine("Insumo no encontrado.");
                    // Decrementing i retries the same slot, so the loop ends only after cantidad
                    // successful picks.
                    i--;
                    continue;
                }

                Console.Write($"Cantidad a usar de {insSel.Nombre}: ");
                int cant = LeerEntero();

                // A negative request, or one larger than the stock, is refused and the slot
                // retried, so Cantidad never goes below zero or grows here.
                if (cant >= 0 && insSel.Cantidad >= cant)
                {
                    // Stock is reduced at once, so picking the same supply in a later slot sees
                    // the lower figure: from stock 10, using 4 and then 3 leaves 3 and records two
                    // entries.
                    insSel.Cantidad -= cant;
                    // A separate object holds the amount used, so later changes to the stock entry
                    // do not alter what this product records.
                    usados.Add(new Insumo
                    {
                        IdInsumo = insSel.IdInsumo,
                        Nombre = insSel.Nombre,
                        Cantidad = cant
                    });
                }
                else
                {
                    Console.WriteLine("Stock insuficiente.");
                    i--;
                }
            }

            material.InsumosUtilizados = usados;
            materiales.Add(material);

            Console.WriteLine("Material ensamblado correctamente.");
            Console.ReadLine();
        }

        static void MostrarStock()
        {
            Console.Clear();
            Console.WriteLine("--- STOCK DE INSUMOS ---");
            foreach (var ins in insumos)
            {
                Console.WriteLine($"Insumo: {ins.Nombre}, Stock: {ins.Cantidad}, Mínimo: {ins.StockMinimo}");
                // The test is strictly below: stock 5 with minimum 5 gives no alert, while stock 4
                // does.
                if (ins.Cantidad < ins.StockMinimo)
                    Console.WriteLine(">> ALERTA: Stock por debajo del mínimo");
            }

            Console.WriteLine("\n--- MATERIALES ELABORADOS ---");
            foreach (var mat in materiales)
            {
                // Fecha is printed in the current culture's default date and time format.
                Console.WriteLine($"\nMaterial: {mat.Nombre} - Fecha: {mat.Fecha} - Estado: {mat.Estado}");
                Console.WriteLine("Insumos utilizados:");
                foreach (var ins in mat.InsumosUtilizados)
                {
                    Console.WriteLine($" - {ins.Nombre}: {ins.Cantidad}");
                }
            }

            Console.WriteLine("\nPresione Enter para continuar...");
            Console.ReadLine();
        }

        static int LeerEntero()
        {
            int numero;
            // TryParse rejects text and values outside the int range, which trigger another
            // prompt; surrounding spaces and a leading sign are allowed.
            while (!int.TryParse(Console.ReadLine(), out numero))
                Console.Write("Valor inválido, ingrese un número: ");
            return numero;
        }
    }
}
