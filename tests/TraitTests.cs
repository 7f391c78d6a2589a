/*
 * Scores the two answered samples with Trait.GetPercentiles and compares the result with the
 * percentiles written out for each trait in Traits order.
 */
using System;
using Xunit;

namespace OCA
{
   public class TraitTests
   {
      // The two answered samples of the scoring key, one digit per question (1 yes, 2 maybe, 0 no).
      public const string Female = "10010002010221202012010010110000112001000200000010101100000022100201200202101022102010011010110110022010120001211101111100100211011111200110021121200201111111000121022122020100110100012110212110102201";
      public const string Male = "12001100111211011110111011011000101100110101000100001000101000110001100021100200201100011000110102011011101000010020002211101100000011001010202020110111200100010110201010101210112002021220020111211010";

      /// <summary>
      /// The theory runs once per sample, each scored with its own sex.
      /// </summary>
      [Theory]
      [InlineData( Female, Sex.Female, new[] { -38, 74, 24, 32, 90, 48, -18, 16, 34, 84 } )]
      [InlineData( Male, Sex.Male, new[] { -40, -93, -86, 48, -12, 12, 36, -58, -76, -76 } )]
      public void SamplesGiveTheKeysPercentiles( string sample, Sex sex, int[] expected )
      {
         // Subtracting '0' from each digit character gives the Answer value, so '2' becomes
         // (Answer)2.
         Answer[] answers = Array.ConvertAll( sample.ToCharArray(), c => (Answer) ( c - '0' ) );

         Assert.Equal( expected, Trait.GetPercentiles( answers, sex ) );
      }
   }
}
