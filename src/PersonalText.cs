/*
 * Picks descriptive texts out of a fixed static table according to an array of per-trait scores.
 * GetText wraps the caller's array in a Results object, runs each table entry's condition delegate
 * against it in table order, and returns every entry whose condition holds. Results turns raw
 * scores into threshold tests (below -40, below 20, at least 20, at least 40, at least 70) and a
 * pairwise gap test (difference above 60), which the conditions combine with && chains. The table
 * is static state shared by all calls and is only read, so callers receive references to the same
 * PersonalText objects each time.
 */
using System;
using System.Collections.Generic;

namespace OCA
{
   /// <summary>
   /// One rule from the table: a condition over the scores, plus the two strings to show when it
   /// matches. Matching instances are handed out directly by GetText, not copied.
   /// </summary>
   public class PersonalText
   {
      /// <summary>
      /// Signature of every rule in the table; it sees the scores only through the Results helper.
      /// </summary>
      private delegate bool ConditionDelegate( Results r );

      /// <summary>
      /// Evaluated once per entry on each GetText call; it must not be null, since GetText invokes
      /// it without a check.
      /// </summary>
      private ConditionDelegate condition;
      /// <summary>
      /// Text stating the rule that matched (which traits are high or low), as opposed to the
      /// interpretation held in description.
      /// </summary>
      private string result;
      /// <summary>
      /// Interpretation shown for a match; it can be long, multi-sentence text.
      /// </summary>
      private string description;

      /// <summary>
      /// Read-only, so the shared table entries cannot be altered through the public surface.
      /// </summary>
      public string Result
      {
         get
         {
            return result;
         }
      }

      /// <summary>
      /// Read-only counterpart of Result, carrying the interpretation text.
      /// </summary>
      public string Description
      {
         get
         {
            return description;
         }
      }

      /// <summary>
      /// Private, so new rules can only be added inside this class, in the static table below.
      /// </summary>
      private PersonalText( ConditionDelegate condition, string result, string description )
      {
         this.condition = condition;
         this.result = result;
         this.description = description;
      }

      /// <summary>
      /// Wraps the score array and answers threshold questions about single traits or pairs. Each
      /// test indexes the array by casting the Traits value to int, so the array must have a slot
      /// for every trait a condition asks about.
      /// </summary>
      private class Results
      {
         /// <summary>
         /// Boundary for the top band used by InZone1: a score of 70 or more.
         /// </summary>
         const int zone1 = 70;
         /// <summary>
         /// Split point between the "low or middle" and "high or middle" tests: 19 counts as low or
         /// middle, 20 as high or middle.
         /// </summary>
         const int zone2 = 20;
         /// <summary>
         /// Negative, so scores are signed: IsLow is true only for values strictly below -40, for
         /// example -41 but not -40.
         /// </summary>
         const int zone3 = -40;

         /// <summary>
         /// Holds the caller's array by reference, not a copy, so later changes by the caller show
         /// through to the tests.
         /// </summary>
         private int[] percentiles;

         /// <summary>
         /// Strict comparison: -40 gives false, -41 gives true.
         /// </summary>
         public bool IsLow( Traits t )
         {
            return percentiles[ (int) t ] < zone3;
         }

         /// <summary>
         /// True for every score below 20, low band included; for example -50 satisfies both this
         /// and IsLow.
         /// </summary>
         public bool IsLowOrMiddle( Traits t )
         {
            return percentiles[ (int) t ] < zone2;
         }

         /// <summary>
         /// Uses a fixed 40 rather than zone2, so a score of 30 passes IsHighOrMiddle but not
         /// IsHigh.
         /// </summary>
         public bool IsHigh( Traits t )
         {
            return percentiles[ (int) t ] >= 40;
         }

         /// <summary>
         /// Complement of IsLowOrMiddle: for any score exactly one of the two is true.
         /// </summary>
         public bool IsHighOrMiddle( Traits t )
         {
            return percentiles[ (int) t ] >= zone2;
         }

         /// <summary>
         /// Gap test, not a band test: G=50, A=-20 gives 70 &gt; 60, true; G=50, A=-10 gives
         /// exactly 60, false. Because the gap must exceed 60 in one direction, IsHigher(E, F) and
         /// IsHigher(F, E) can never both be true.
         /// </summary>
         public bool IsHigher( Traits t1, Traits t2 )
         {
            return percentiles[ (int) t1 ] - percentiles[ (int) t2 ] > 60;
         }

         /// <summary>
         /// Top band only: 70 passes, 69 does not.
         /// </summary>
         public bool InZone1( Traits t )
         {
            return percentiles[ (int) t ] >= zone1;
         }

         /// <summary>
         /// Same test as IsLowOrMiddle (below 20); conditions pair it with InZone1 to ask for one
         /// trait at 70 or more and another below 20.
         /// </summary>
         public bool InZones34( Traits t )
         {
            return percentiles[ (int) t ] < zone2;
         }

         /// <summary>
         /// Keeps the array without checking it; GetText validates its length before building an
         /// instance.
         /// </summary>
         public Results( int[] percentiles )
         {
            this.percentiles = percentiles;
         }
      }

      /// <summary>
      /// Rules tested in this order, and results keep that order. Entries are independent, so one
      /// score set can match several; for example A, B and C all below -40 with E at 40 or more
      /// matches both the "A, B and C low" entry and the "A, B, C low, E high" entry.
      /// </summary>
      private static PersonalText[] texts = 
      {
         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.C ) && r.IsLow( Traits.H ); }, 
            "C и H низкие", 
            "Проблемы в настоящем" ),
      
         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.D ) && r.IsHigh( Traits.J ); }, 
            "D низкий, J высокий", 
            "Несдержанный. Компульсивный (навязчивые идеи)" ),

         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.D ) && r.IsHigh( Traits.G ); }, 
            "D низкий, G высокий", 
            "Вынужденный экстраверт" ),

         new PersonalText( 
            delegate( Results r ) 
            { 
               // Needs all ten listed traits to fall in the required bands at once: three at 40 or
               // more and seven below -40.
               return r.IsHigh( Traits.D ) && 
                      r.IsHigh( Traits.E ) && 
                      r.IsHigh( Traits.F ) && 
                      r.IsLow( Traits.A ) && 
                      r.IsLow( Traits.B ) && 
                      r.IsLow( Traits.C ) &&
                      r.IsLow( Traits.G ) && 
                      r.IsLow( Traits.H ) && 
                      r.IsLow( Traits.I ) && 
                      r.IsLow( Traits.J ); 
            }, 
            "D, E и F высокие, остаток графика очень низкий", 
            "Капризный, безответственный, замкнутый, с перевернутыми динамиками. Потенциально вредный." ),

         new PersonalText( 
            delegate( Results r ) 
            { 
               // Four-way low test; any one of these scores at -40 or above rejects it.
               return r.IsLow( Traits.D ) && 
                      r.IsLow( Traits.G ) && 
                      r.IsLow( Traits.H ) && 
                      r.IsLow( Traits.I ); 
            }, 
            "D, G, H и I низкие", 
            "Отрицает существование" ),  
                
         new PersonalText( 
            delegate( Results r ) { return r.IsHigh( Traits.E ) && r.IsLow( Traits.G ); }, 
            "E высокий, G низкий", 
            "Недостаточно инициативен" ),   
                   
         new PersonalText( 
            delegate( Results r ) { return r.IsHigh( Traits.F ) && r.IsLow( Traits.G ) && r.IsLow( Traits.H ); }, 
            "F высокий, G и H низкие", 
            "Тяжелый человек. С ним тяжело долго находиться." ),

         new PersonalText( 
            delegate( Results r ) 
            { 
               // Mixes bands: I, J and B at least 40 while F is below 20, so an F of 30 blocks the
               // match.
               return r.IsHigh( Traits.I ) && 
                      r.IsHigh( Traits.J ) && 
                      r.IsHigh( Traits.B ) && 
                      r.IsLowOrMiddle( Traits.F ); 
            }, 
            "Высокие I, J и B, низкий или средний F", 
            "Приятный и милый. Легкий в общении." ),   
                
         new PersonalText( 
            delegate( Results r ) { return r.IsHigh( Traits.I ) && r.IsLow( Traits.J ); }, 
            "I высокий, J низкий", 
            "Благосклонность" ),   
                
         new PersonalText( 
            delegate( Results r ) 
            { 
               // Six traits must all be below -40; the remaining ones are not checked.
               return r.IsLow( Traits.A ) && 
                      r.IsLow( Traits.C ) && 
                      r.IsLow( Traits.D ) && 
                      r.IsLow( Traits.G ) && 
                      r.IsLow( Traits.H ) && 
                      r.IsLow( Traits.J ); 
            }, 
            "Низкие A, C, D, G, H, J", 
            "Плохой работник" ),  

         new PersonalText( 
            delegate( Results r ) 
            { 
               // G must beat each of the other nine traits by more than 60, so a single trait
               // within 60 points of G rejects the whole rule.
               return r.IsHigher( Traits.G, Traits.A ) &&
                      r.IsHigher( Traits.G, Traits.B ) &&
                      r.IsHigher( Traits.G, Traits.C ) &&
                      r.IsHigher( Traits.G, Traits.D ) &&
                      r.IsHigher( Traits.G, Traits.E ) &&
                      r.IsHigher( Traits.G, Traits.F ) &&
                      r.IsHigher( Traits.G, Traits.H ) &&
                      r.IsHigher( Traits.G, Traits.I ) &&
                      r.IsHigher( Traits.G, Traits.J ); 
            }, 
            "Высокий, по сравнению с остальными, G", 
            "Условный самоконтроль \"благодаря\" строгому воспитанию в атмосфере, где человек не должен ни показывать никакого рода эмоции, ни выражать своего мнения." ), 
 
         new PersonalText( 
            delegate( Results r ) 
            { 
               // Same pattern as the G rule with D as the reference trait; for example D=80 with
               // every other trait at 10 or less matches.
               return r.IsHigher( Traits.D, Traits.A ) &&
                      r.IsHigher( Traits.D, Traits.B ) &&
                      r.IsHigher( Traits.D, Traits.C ) &&
                      r.IsHigher( Traits.D, Traits.E ) &&
                      r.IsHigher( Traits.D, Traits.F) &&
                      r.IsHigher( Traits.D, Traits.G) &&
                      r.IsHigher( Traits.D, Traits.H) &&
                      r.IsHigher( Traits.D, Traits.I) &&
                      r.IsHigher( Traits.D, Traits.J); 
            }, 
            "D выше, чем другие", 
            "Борется с жизнью и почти ничем не занимается, кроме этого. Настоящее социальное положение позволяет хорошо маскироваться и носить маску \"со мной ничего не может случиться\"." ), 
          
         new PersonalText( 
            delegate( Results r ) 
            { 
               // Only the gap matters: E=30 and F=-40 give 70 and match even though neither score
               // sits in an extreme band.
               return r.IsHigher( Traits.E, Traits.F ); 
            }, 
            "E выше, чем F", 
            "Человек делает больше, чем он смог бы сделать не напрягаясь." ),  

         new PersonalText( 
            delegate( Results r ) 
            { 
               // Mirror of the previous rule; the two cannot both match for the same scores.
               return r.IsHigher( Traits.F, Traits.E ); 
            }, 
            "F выше, чем E", 
            "Не делает того, что мог бы сделать" ),

         new PersonalText( 
            delegate( Results r ) 
            { 
               return r.IsHigher( Traits.I, Traits.A ) &&
                      r.IsHigher( Traits.I, Traits.B ) &&
                      r.IsHigher( Traits.I, Traits.C ) &&
                      r.IsHigher( Traits.I, Traits.D ) &&
                      r.IsHigher( Traits.I, Traits.E ) &&
                      r.IsHigher( Traits.I, Traits.F ) &&
                      r.IsHigher( Traits.I, Traits.G ) &&
                      r.IsHigher( Traits.I, Traits.H ) &&
                      r.IsHigher( Traits.I, Traits.J ); 
            }, 
            "I выше остальных", 
            "Человек со слишком мягким сердцем. Легче всего назвать - \"сосунок\"." ),

         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.A ) && r.IsLow( Traits.B ) && r.IsLow( Traits.C ); }, 
            "A, B и C низкие", 
            "Невротичный. Отягощен прошлыми потерями. Часто указывает на заброшенность в детстве." ), 

         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.A ) && r.IsHigh( Traits.E ); }, 
            "A низкий, E высокий", 
            "Рассеянный" ),  

         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.A ) && r.IsLow( Traits.B ) && r.IsLow( Traits.C ) && r.IsHigh( Traits.E ); }, 
            "Низкие A, B и C, высокий E", 
            "Личность, возможно склонная к самоубийству." ),

         new PersonalText( 
            delegate( Results r ) 
            { 
               // A and J must be below -40 while every other listed trait is 20 or higher; a
               // single one of them at 19 rejects the match.
               return r.IsLow( Traits.A ) && r.IsLow( Traits.J ) && 
                      r.IsHighOrMiddle( Traits.B ) &&
                      r.IsHighOrMiddle( Traits.C ) &&
                      r.IsHighOrMiddle( Traits.D ) &&
                      r.IsHighOrMiddle( Traits.E ) &&
                      r.IsHighOrMiddle( Traits.F ) &&
                      r.IsHighOrMiddle( Traits.G ) &&
                      r.IsHighOrMiddle( Traits.H ) &&
                      r.IsHighOrMiddle( Traits.I );
            }, 
            "Низкие A и J, остаток графика высокий или средний", 
            "Личность находится в среде с уровнем 1.1, которая его подавляет и лишает возможности общаться, потому что это будет искажено и использовано против него самого." ),
         
         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.A ) && r.IsLow( Traits.C ) && r.IsLow( Traits.G ) && r.IsHigh( Traits.F ); }, 
            "A, C и G низкие, F высокий", 
            "Взрывное недовольство. Очень темпераментен." ),

         new PersonalText( 
            delegate( Results r ) { return r.IsLow( Traits.B ) && r.IsLow( Traits.G ) && r.IsHigh( Traits.F ); }, 
            "B и G низкие, F высокий", 
            "Чувство неполноценности" ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.F ) && r.InZones34( Traits.G ); }, 
            "F очень высокий, G низкий", 
            "Вы безответственны в жизни и работе. Вы обвиняете других в ваших проблемах, причем не принимаете во внимание то, что сами несете какую-то ответственность за то, что случилось или случится. Тот факт, что Вы достаточно способный и открытый человек, но еще и безответственный, говорит, что Вы способны делать что-то без учета последствий. Это очень опасная позиция, и Вы попадете в беду, если еще не попали." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.G ) && r.InZones34( Traits.F ); }, 
            "G очень высокий, F низкий", 
            "Вы не очень способный и открытый человек. Вы почти не способны правильно воспринимать людей и ситуации. Хотя Вы и рассматриваете себя, как личность довольно ответственную и причинную, это не совсем так. В некоторых нестандартных ситуациях Вы берете на себя ответственность, но так как Вы предпочитаете тщательно следить за тем, что делаете, Вы сталкиваетесь с трудностями. Но чем лучше Вы следите за своими шагами, тем легче Вам преодолевать трудности." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.H ) && r.InZones34( Traits.I ); }, 
            "H очень высокий, I низкий", 
            "Вы не способны быть чутким, так как не можете представить себя на месте другого и следовательно понять его взгляды на вещи и ситуацию. из-за этого Вы не настолько хороши, насколько бы Вам хотелось. Вы пытаетесь быть откровенным, но только поверхностно. В действительности недостаток понимания - это очень плохо, и Вы только притворяетесь, что видите в этом хорошую сторону." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.I ) && r.InZones34( Traits.H ); }, 
            "I очень высокий, H низкий", 
            "Вы чрезвычайно критичны. Вы атакуете словами и давите на психику, причем подло и со злостью. Вы думаете, что можете смотреть с точки зрения и позиции других людей, но в действительности это только притворство, так как по-настоящему Вы видите только плохие стороны в других людях и в своем окружении. Возможно, Вы довольно жесткий человек." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.D ) && r.InZones34( Traits.A ); }, 
            "D очень высокий, A низкий", 
            "У Вас неуравновешенный характер, а также Вы слишком импульсивны и рассеяны. Вы не способны концентрировать ваше внимание, которое либо блуждает где-то, либо вынужденно закреплено. Вы ложно рассматриваете себя, как совершенно зависимого человека, но такая зависимость и уверенность основана на гипнотических решениях, суждениях и мнениях, которые Вы не можете ни контролировать, ни изменить." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.E ) && r.InZones34( Traits.D ); }, 
            "E очень высокий, D низкий", 
            "Вы независимы, но лишь в некоторой степени уверены в себе. Вы действительно не решили для себя, что Вам нужно, а что нет, к тому же Вы очень активны. Однако, не все ваши действия под вашим контролем, так как Вы не знаете, чего хотите добиться своей деятельностью. Вы понимаете, что что-либо делать гораздо лучше, чем ничего, но работа впустую (без какой-либо цели) неприятна для Вас." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.E ) && r.InZones34( Traits.F ); }, 
            "E очень высокий, F низкий", 
            "Вы человек сдержанный и боитесь встретиться с управлением людьми и ситуациями, где не все ясно. Это создает для Вас множество неприятностей. То, что Вы активны, а иногда одержимы, показывает, что Вы делаете вещи, которые в действительности выше ваших возможностей. Результатом будут множество неприятностей в будущем." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.F ) && r.InZones34( Traits.E ); }, 
            "F очень высокий, E низкий", 
            "Вы не очень активны. Вам трудновато решать проблемы на ходу и продолжать их, однажды начав. но Вы очень способный и открытый человек, и можете управлять как людьми, так и ситуациями. Вы, из-за своей великой лени, не идете на все, что действительно способны сделать и зарываете свои таланты." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.B ) && r.InZones34( Traits.A ); }, 
            "B очень высокий, A низкий", 
            "Так как у Вас некоторые проблемы с концентрацией внимания, а также у Вас импульсивный и неуравновешенный характер, Вы не счастливый человек, или чувствуете себя таким. Ваша ненадежность, вероломство и то, что Вы не цените оказанного Вам доверия, огорчают окружающих. Поэтому ваш энтузиазм и интерес к жизни значительно понижаются." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.B ) && r.InZones34( Traits.C ); }, 
            "B очень высокий, C низкий", 
            "Вам легко сохранить самообладание и расслабиться, что не позволяет Вам чувствовать себя таким счастливым, как обычно. Ваша привычка нервничать уменьшает энтузиазм и понижает интерес к жизни больше, чем Вы предполагаете. Вас слишком легко разволновать и раздразнить, это не дает поддерживать Вам оптимистическое настроение. При таком воздействии на Вас у Вас падает сила духа." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.C ) && r.InZones34( Traits.A ); }, 
            "C очень высокий, A низкий", 
            "Вы неуравновешенны и рассеяны. Вы практически не можете контролировать свое внимание, которое либо блуждает где-то, либо занято какой-то одной проблемой. из-за этого Вы не настолько спокойны, насколько Вас хотелось бы, чтобы о Вас думали. Ваше спокойствие - это тот внешний лоск, за который Вы пытаетесь спрятать вашу нестабильность и ненадежность." ),

         new PersonalText( 
            delegate( Results r ) { return r.InZone1( Traits.C ) && r.InZones34( Traits.B ); }, 
            "C очень высокий, B низкий", 
            "Вы не совсем довольны жизнью. Это делает Вас намного более нервным, чем Вы думаете. Ваши проблемы и трудности, которые являются источниками вашей депрессии, приводят к внутреннему расстройству, которое Вы отчаянно пытаетесь скрыть при помощи внешнего проявления спокойствия и безмятежности. Ваши усилия проявить самообладание быстро рушатся, если не приводят к решению проблем." ), 

         new PersonalText( 
            delegate( Results r ) { return false; }, 
            "", 
            "" )
      };

      /// <summary>
      /// Returns the matching entries in table order, or an empty array when nothing matches. A
      /// fresh array is built per call, but its elements are the shared static entries.
      /// </summary>
      public static PersonalText[] GetText( int[] percentiles )
      {
         // Rejects null and arrays shorter than the length of Trait.Traits before any condition
         // indexes into the scores; longer arrays are accepted and their extra values are only
         // read if a condition asks for them.
         if( percentiles == null || percentiles.Length < Trait.Traits.Length )
         {
            throw new ArgumentException( "percentiles" );
         }

         // One wrapper serves every condition in the loop, so all rules see the same scores.
         Results res = new Results( percentiles );

         // List collects matches without knowing their number in advance; it is converted to an
         // array at the end.
         List<PersonalText> list = new List<PersonalText>();

         // Checks every entry with no early exit, so later entries are tested even after a match.
         foreach( PersonalText t in texts )
         {
            // Each condition's && chain stops at the first failing test, so later index reads in
            // that chain are skipped.
            if( t.condition( res ) )
            {
               list.Add( t );
            }
         }

         // An empty list yields a zero-length array, not null, so callers can iterate the result
         // without a null check.
         return list.ToArray();
      }
   }
}
