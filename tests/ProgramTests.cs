/*
 * Runs Program.Main end to end by replacing Console input and output with in-memory text, then
 * checks the return code and the printed percentiles and texts.
 */
using System;
using System.IO;
using Xunit;

namespace OCA
{
   public class ProgramTests
   {
      private static (int code, string output) Run( string input )
      {
         StringWriter output = new StringWriter();
         Console.SetIn( new StringReader( input ) );
         Console.SetOut( output );

         return ( Program.Main(), output.ToString() );
      }

      [Fact]
      public void AsksAgainOnAWrongLineThenPrintsTheResult()
      {
         // Ask reads one line per answer, so each digit of the sample goes on its own line.
         string answers = string.Join( "\n", TraitTests.Female.ToCharArray() );

         // '3' is not an allowed sex, so Ask prompts again before it accepts '1'.
         var (code, output) = Run( "1\n3\n" + answers + "\n" );

         Assert.Equal( 0, code );
         Assert.Contains( "A: -38\nB: 74\nC: 24\nD: 32\nE: 90\nF: 48\nG: -18\nH: 16\nI: 34\nJ: 84\n".Replace( "\n", Environment.NewLine ), output );
         Assert.Contains( "B очень высокий, A низкий", output );
      }

      [Fact]
      public void EndsWithoutAResultWhenTheInputEndsEarly()
      {
         // The input ends after the sex and two answers, so Main returns 1 before anything is
         // scored.
         var (code, output) = Run( "0\n1\n2\n" );

         Assert.NotEqual( 0, code );
         Assert.DoesNotContain( "A: ", output );
      }
   }
}
