/*
 * Uses reflection to check the Data item types and the Data container. Each item type's single
 * public constructor is called with a distinct string per parameter, and the test expects each
 * string back from the property that parameter fills. A new Data is expected to hold seven list
 * properties, all empty.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Relatorio;
using Xunit;

namespace Relatorio.Tests
{
    public class DataTests
    {
        // Parameters whose names differ from the property they fill.
        static string PropertyFor(string parameter)
        {
            // Two parameters fill properties with other names. Any other name loses its leading
            // underscores, and the lookup ignores case.
            switch (parameter)
            {
                case "_mascaraidpessoa": return "MascaraIDAcesso";
                case "_complemento1veiculoexterno": return "Complemento1VeiculoInterno";
                default: return parameter.TrimStart('_');
            }
        }

        [Theory]
        [InlineData(typeof(Data.TituloItem))]
        [InlineData(typeof(Data.PessoaInternaItem))]
        [InlineData(typeof(Data.PessoaExternaItem))]
        [InlineData(typeof(Data.VeiculoInternoItem))]
        [InlineData(typeof(Data.VeiculoExternoItem))]
        [InlineData(typeof(Data.PessoaAcessoHistoricoItem))]
        [InlineData(typeof(Data.PessoaIdentificacaoItem))]
        public void EachConstructorParameterLandsInItsOwnProperty(Type itemType)
        {
            // Single fails if a type gains a second public constructor.
            var ctor = itemType.GetConstructors().Single();
            var parameters = ctor.GetParameters();
            // Each argument is unique, so a parameter stored into the wrong property shows up as a
            // mismatched value.
            var item = ctor.Invoke(parameters.Select(p => (object)("value of " + p.Name)).ToArray());

            foreach (var parameter in parameters)
            {
                var property = itemType.GetProperty(PropertyFor(parameter.Name),
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                Assert.NotNull(property);
                Assert.Equal("value of " + parameter.Name, property.GetValue(item));
            }
        }

        [Fact]
        public void EveryListStartsEmpty()
        {
            var data = new Data();
            // Every property whose type is assignable to IList counts, so adding or removing such
            // a property changes the expected seven.
            var lists = typeof(Data).GetProperties().Where(p => typeof(IList).IsAssignableFrom(p.PropertyType)).ToList();
            Assert.Equal(7, lists.Count);
            Assert.All(lists, p => Assert.Empty((IList)p.GetValue(data)));
        }
    }
}
