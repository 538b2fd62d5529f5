using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConsoleAppStock.Tests
{
    public class ProgramTests
    {
        // Option 1 with part 1 (Aluminio fundido) or 5 (Vidrio verde): stock, minimum, group,
        // supplier's three fields, then the Enter after "Insumo registrado correctamente.".
        private const string Aluminio = "1\n1\n10\n5\n1\nProv\nRS\nDom\n\n";
        private const string VidrioVerde = "1\n5\n5\n5\n2\nProv\nRS\nDom\n\n";

        /// <summary>
        /// Starts the built program, types the lines into it and returns what it printed. Every
        /// input ends with 4: at the end of input the menu loops for ever.
        /// </summary>
        private static string Ejecutar(string entrada)
        {
            var inicio = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ConsoleAppStock.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (var proceso = Process.Start(inicio))
            {
                var salida = proceso.StandardOutput.ReadToEndAsync();
                proceso.StandardInput.Write(entrada);
                proceso.StandardInput.Close();
                if (!proceso.WaitForExit(20000))
                {
                    proceso.Kill(true);
                    Assert.Fail("El programa no terminó con la entrada dada.");
                }
                return salida.Result;
            }
        }

        [Fact]
        public void RegistrarInsumo_LoMuestraConSuStockYMinimo()
        {
            // The stock is first typed as "x", which is refused and asked again.
            string salida = Ejecutar("1\n1\nx\n10\n5\n1\nProv\nRS\nDom\n\n3\n\n4\n");

            Assert.Contains("Cantidad en stock: Valor inválido, ingrese un número: Stock mínimo: ", salida);
            Assert.Contains("Insumo registrado correctamente.", salida);
            Assert.Contains("Insumo: Aluminio fundido, Stock: 10, Mínimo: 5", salida);
        }

        [Fact]
        public void RegistrarInsumo_IdInvalidoEsperaEnter()
        {
            // The 3 after the bad ID is the Enter that keeps "ID inválido." on screen, not option 3.
            string salida = Ejecutar("1\n9\n3\n4\n");

            Assert.Contains("Seleccione el ID del insumo: ID inválido.", salida);
            Assert.DoesNotContain("--- STOCK DE INSUMOS ---", salida);
        }

        [Fact]
        public void EnsamblarMaterial_DescuentaStockYListaLosInsumosUsados()
        {
            string salida = Ejecutar(Aluminio + VidrioVerde + "2\n2\n2\n1\n4\n2\n3\n\n3\n\n4\n");

            Assert.Contains("Material ensamblado correctamente.", salida);
            Assert.Contains("Insumo: Aluminio fundido, Stock: 6, Mínimo: 5", salida);
            Assert.Contains("Insumo: Vidrio verde, Stock: 2, Mínimo: 5", salida);
            Assert.Contains("Material: Semáforo cuenta regresiva - Fecha: ", salida);
            Assert.Contains("- Estado: Terminado", salida);
            Assert.Contains(" - Aluminio fundido: 4\n - Vidrio verde: 3\n", salida);
        }

        [Fact]
        public void MostrarStock_AlertaSoloBajoElMinimo()
        {
            // Vidrio verde is registered at its minimum (5 of 5); Aluminio goes below it (4 of 5).
            string salida = Ejecutar(VidrioVerde + "1\n1\n4\n5\n1\nProv\nRS\nDom\n\n3\n\n4\n");

            Assert.Contains("Insumo: Vidrio verde, Stock: 5, Mínimo: 5\nInsumo: Aluminio fundido, Stock: 4, Mínimo: 5\n>> ALERTA: Stock por debajo del mínimo\n", salida);
        }

        [Fact]
        public void Menu_OpcionDesconocidaSeRechazaY4Sale()
        {
            string salida = Ejecutar("9\n\n4\n");

            Assert.Contains("Opción inválida. Presione Enter para continuar.", salida);
        }

        [Theory]
        // Assembling with no part registered.
        [InlineData("2\n1\n\n4\n", "No hay insumos registrados.")]
        // A product ID outside the list.
        [InlineData("2\n3\n\n4\n", "Seleccione el ID del material a ensamblar: ID inválido.")]
        public void Ensamblar_SinInsumosOMaterialInexistente(string entrada, string esperado)
        {
            string salida = Ejecutar(entrada);

            Assert.Contains(esperado, salida);
            Assert.DoesNotContain("Material ensamblado correctamente.", salida);
        }

        [Fact]
        public void Ensamblar_InsumoInexistenteYStockInsuficienteSePidenDeNuevo()
        {
            // One part to use: ID 7 is unknown, 11 of 10 is too many, then 3 is taken.
            string salida = Ejecutar(Aluminio + "2\n1\n1\n7\n1\n11\n1\n3\n\n3\n\n4\n");

            Assert.Contains("Insumo no encontrado.\nID del insumo a usar: Cantidad a usar de Aluminio fundido: "
                + "Stock insuficiente.\nID del insumo a usar: Cantidad a usar de Aluminio fundido: "
                + "Material ensamblado correctamente.", salida);
            Assert.Contains("Insumo: Aluminio fundido, Stock: 7, Mínimo: 5", salida);
        }
    }
}
