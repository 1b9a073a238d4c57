/*
 * Sample data goes in through positional constructor arguments, one list at a time. The printout
 * relies only on reflection: each public property whose type implements IList is printed under its
 * name. Each of its rows is printed as its non-null properties, written as name=value pairs and
 * joined by semicolons.
 */
using System;
using System.Collections;
using System.Linq;
using Relatorio;

namespace RelatorioExample
{
    // Fills a Data with a row or two per list, then reads every public list property the way a report
    // reads its business-object data sources, printing each row's property values.
    class Program
    {
        static void Main()
        {
            var data = new Data();
            // The item constructors take their values by position, so each value lands in the
            // property its place in the argument list picks.
            data.Titulo.Add(new Data.TituloItem("Relatorio de acesso", "Portaria 1", "12/12/2026", "Turno A", "e5", "f6", "g7", "h8", "i9", "j10",
                "k11", "l12", "m13", "n14", "o15", "p16", "q17", "r18", "s19", "t20", "u21", "v22", "w23", "x24", "y25", "z26", "a27", "b28", "c29", "d30"));
            data.PessoaInterna.Add(new Data.PessoaInternaItem("Ana Souza", "Matriz", "Funcionario", "123.456.789-00", "M001",
                "TI", "Sala 3", "3333-0001", "3333-0002", "ana@empresa", "CC10", "nada", "0001", "A-0001", "Ativo", "Analista"));
            // This list gets two rows, so the printout shows a list with several rows as one
            // indented line per row.
            data.PessoaExterna.Add(new Data.PessoaExternaItem("Bruno Lima", "RG 11.222.333", "Fornecedora X", "9999-1111", "entrega"));
            data.PessoaExterna.Add(new Data.PessoaExternaItem("Carla Dias", "RG 44.555.666", "Consultoria Y", "9999-2222", "reuniao"));
            data.VeiculoInterno.Add(new Data.VeiculoInternoItem("ABC-1234", "Gol", "Branco", "Frota", "Matriz"));
            data.VeiculoExterno.Add(new Data.VeiculoExternoItem("XYZ-9876", "Uno", "Prata", "Visitante", "vaga 7"));
            data.PessoaAcessoHistorico.Add(new Data.PessoaAcessoHistoricoItem("12/12/2026", "08:01", "Ana Souza", "Funcionario",
                "M001", "123.456.789-00", "A-0001", "Predio 1", "Catraca 2", "Nao", "Valido", "nada", "Andar 3", "Entrada", "ABC-1234", "Frota"));
            data.PessoaIdentificacao.Add(new Data.PessoaIdentificacaoItem("12/12/2026", "09:30", "Bruno Lima", "RG 11.222.333",
                "Visitante", "9999-1111", "CC20", "Matriz", "c1", "c2", "c3", "XYZ-9876", "Uno", "Prata", "Visitante",
                "Ana Souza", "Funcionario", "TI", "3333-0001", "CC10", "Sala 3", "Matriz", "Reuniao", "V-0042",
                "Recepcao", "Operador 1", "Recepcao", "12/12/2026", "09:31", "Operador 1", "Arquivo", "12/12/2026", "18:00",
                "Operador 2", "primeira observacao", "segunda observacao"));

            // Arrays also implement IList, so a public array property would be printed too;
            // properties of other types are skipped.
            foreach (var list in typeof(Data).GetProperties().Where(p => typeof(IList).IsAssignableFrom(p.PropertyType)))
            {
                Console.WriteLine(list.Name);
                // Null-valued properties are filtered out before joining, so a row whose
                // properties are all null prints as two spaces only.
                foreach (var row in (IList)list.GetValue(data, null))
                    Console.WriteLine("  " + string.Join("; ", row.GetType().GetProperties()
                        .Where(p => p.GetValue(row, null) != null)
                        .Select(p => p.Name + "=" + p.GetValue(row, null))));
            }
        }
    }
}
