/*
 * Checks the static Langues lookups: a boolean and a key give French text, event kind 0 returns an
 * object and kind 35 returns null.
 */
using Xunit;

namespace Visor.Tests
{
    public class LanguesTests
    {
        [Fact]
        public void UneCleDonneSonTexteFrancaisEtUneNatureInconnueRien()
        {
            Assert.Equal("Oui", Langues.GetOuiNon(true));
            Assert.Equal("Accès interdit", Langues.GetTraduction("strAccesInterdit"));
            Assert.NotNull(Langues.GetEvenement(0));
            Assert.Null(Langues.GetEvenement(35));
        }
    }
}
