/*
 * Checks PersonalText.GetText against hand-built percentile arrays and compares only the Result
 * line of each match. A helper leaves every trait at 0 except those given, so each test names only
 * the traits a text depends on. The tests cover the order of matches, the rejection of missing or
 * short input, and the cut-off kinds, each tested on both sides of its limit.
 */
using System;
using Xunit;

namespace OCA
{
   public class PersonalTextTests
   {
      // Every trait at 0 but the ones given.
      private static string[] Results( params (Traits trait, int score)[] scores )
      {
         // Ten slots, one per trait, matching how Program prints percentiles[i] under (Traits)i;
         // GetText rejects an array of nine.
         int[] percentiles = new int[ 10 ];

         foreach( var s in scores )
         {
            // A trait given twice keeps the last score.
            percentiles[ (int) s.trait ] = s.score;
         }

         return Array.ConvertAll( PersonalText.GetText( percentiles ), t => t.Result );
      }

      [Fact]
      public void ReturnsEveryMatchInTableOrder()
      {
         // A, B and C at -50 with E at 50 match three texts, and the expected array also fixes the
         // order they come back in.
         Assert.Equal(
            new[] { "A, B и C низкие", "A низкий, E высокий", "Низкие A, B и C, высокий E" },
            Results( ( Traits.A, -50 ), ( Traits.B, -50 ), ( Traits.C, -50 ), ( Traits.E, 50 ) ) );
         // An all-zero array matches no text.
         Assert.Empty( Results() );
      }

      [Fact]
      public void RejectsMissingOrShortPercentiles()
      {
         // GetText throws ArgumentException on null and on an array one entry short.
         Assert.Throws<ArgumentException>( () => PersonalText.GetText( null ) );
         Assert.Throws<ArgumentException>( () => PersonalText.GetText( new int[ 9 ] ) );
      }

      [Fact]
      public void CutOffs()
      {
         // low: below -40
         Assert.Contains( "C и H низкие", Results( ( Traits.C, -41 ), ( Traits.H, -41 ) ) );
         // -40 is not below -40, so C misses the low band even though H is at -41.
         Assert.DoesNotContain( "C и H низкие", Results( ( Traits.C, -40 ), ( Traits.H, -41 ) ) );

         // high: 40 and above
         Assert.Contains( "D низкий, J высокий", Results( ( Traits.D, -50 ), ( Traits.J, 40 ) ) );
         // 39 falls one short of the high bar of 40.
         Assert.DoesNotContain( "D низкий, J высокий", Results( ( Traits.D, -50 ), ( Traits.J, 39 ) ) );

         // zone 1: 70 and above; zones 3-4: below 20
         Assert.Contains( "B очень высокий, A низкий", Results( ( Traits.B, 70 ), ( Traits.A, 19 ) ) );
         // Each half of the pair fails on its own: first B at 69, then A at 20.
         Assert.DoesNotContain( "B очень высокий, A низкий", Results( ( Traits.B, 69 ), ( Traits.A, 19 ) ) );
         Assert.DoesNotContain( "B очень высокий, A низкий", Results( ( Traits.B, 70 ), ( Traits.A, 20 ) ) );

         // low or middle: below 20
         const string ijb = "Высокие I, J и B, низкий или средний F";
         Assert.Contains( ijb, Results( ( Traits.I, 40 ), ( Traits.J, 40 ), ( Traits.B, 40 ), ( Traits.F, 19 ) ) );
         // F at 20 leaves the low-or-middle band.
         Assert.DoesNotContain( ijb, Results( ( Traits.I, 40 ), ( Traits.J, 40 ), ( Traits.B, 40 ), ( Traits.F, 20 ) ) );

         // high or middle: 20 and above
         const string aj = "Низкие A и J, остаток графика высокий или средний";
         // Every trait but A and J is set to 20, the lowest score that counts as high or middle.
         var rest = new[] { Traits.B, Traits.C, Traits.D, Traits.E, Traits.F, Traits.G, Traits.H, Traits.I };
         var scores = Array.ConvertAll( rest, t => ( t, 20 ) );
         Assert.Contains( aj, Results( [ ( Traits.A, -41 ), ( Traits.J, -41 ), .. scores ] ) );
         // Lowering only B to 19 is enough to break the rest-of-chart condition.
         scores[ 0 ] = ( Traits.B, 19 );
         Assert.DoesNotContain( aj, Results( [ ( Traits.A, -41 ), ( Traits.J, -41 ), .. scores ] ) );

         // one trait more than 60 above another, in that order
         Assert.Equal( new[] { "E выше, чем F" }, Results( ( Traits.E, 50 ), ( Traits.F, -11 ) ) );
         // 50 - (-11) = 61 clears the gap of 60, but 50 - (-10) = 60 does not, and then no text
         // matches at all.
         Assert.Empty( Results( ( Traits.E, 50 ), ( Traits.F, -10 ) ) );
      }
   }
}
