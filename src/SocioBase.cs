/*
 * Maps sixteen socionic types and sixteen pairwise relations to display strings, help page names
 * and a type chosen from test results. Short names, full names and relation names come from
 * AppData.GetTextString, keyed by strings built from the enum names, while page names are fixed
 * literals. TypeProximity scores a ResultScale against one type's four poles through getCloseness,
 * and Type keeps the best-scoring type. Relation lookups read the 16 by 16 relations table that
 * the static constructor fills. The table is indexed by the enums' numeric values, so the order of
 * SocioType must match the table's rows and columns.
 */
using System;
using System.Windows.Forms;

namespace Socio
{
	/// <summary>
	/// Numeric values 0 to 15 follow declaration order and index the relations table rows and
	/// columns, the combo items and the loops in Type and fillTypesCombo, so inserting or
	/// reordering members shifts all of these at once.
	/// </summary>
	public enum SocioType {ILE, SEI, ESE, LII, EIE, LSI, SLE, IEI,
		SEE, ILI, LIE, ESI, LSE, EII, IEE, SLI};

	/// <summary>
	/// Values come out of the relations table. RelationsName turns each into a text key spelled
	/// like the member name, and RelationsURL turns each into a page name made from that spelling
	/// plus .html.
	/// </summary>
	public enum SocioRelations {
		srDual, // дуальное
		srEqual, // тождественное
		srActivation, // активационное
		srMirror, // зеркальное
		srSemidual,
		srMirage, // миражное
		srRelatives, // родственное
		srOrderLeader, // ведущее отн. порядка
		srOrderFollower, // ведомое отн. порядка
		srOpposite, // обратные
		srQuasiequal,
		srBusiness, // деловое
		srSuperego, // супер-эго
		srConflict, // противоречие
		srRevisionLeader, // ведущее отн. ревизии
		srRevisionFollower // ведомое отн. ревизии
	}

	/// <summary>
	/// Социотипы. В статическом конструкторе заполняет таблицу отношений relations, для которой есть чтение имени и адреса страницы
	/// </summary>
	public class SocioBase
	{
		// [левый][правый]
		static SocioRelations[][] relations;

		/// <summary>
		/// getCloseness tests only the first pole of each pair. Any value other than Extraversion,
		/// Sensing, Thinking or Judging in that slot, even one from another pair, selects the
		/// opposite pole's score.
		/// </summary>
		private enum Aspect { Extraversion, Introversion, Sensing, Intuition, Thinking, Feeling, Judging, Perceiving }

		/// <summary>
		/// The key is "st" followed by the type letters, and TypeFull's keys add an "f" after "st".
		/// The default branch is reached only by integers outside 0 to 15 cast to SocioType, which
		/// get the "unknown" text.
		/// </summary>
		public static string TypeShort(SocioType type)
		{
			switch (type)
			{
				case SocioType.ILE: return AppData.GetTextString("stILE");
				case SocioType.SEI: return AppData.GetTextString("stSEI");
				case SocioType.ESE: return AppData.GetTextString("stESE");
				case SocioType.LII: return AppData.GetTextString("stLII");
				case SocioType.EIE: return AppData.GetTextString("stEIE");
				case SocioType.LSI: return AppData.GetTextString("stLSI");
				case SocioType.SLE: return AppData.GetTextString("stSLE");
				case SocioType.IEI: return AppData.GetTextString("stIEI");
				case SocioType.SEE: return AppData.GetTextString("stSEE");
				case SocioType.ILI: return AppData.GetTextString("stILI");
				case SocioType.LIE: return AppData.GetTextString("stLIE");
				case SocioType.ESI: return AppData.GetTextString("stESI");
				case SocioType.LSE: return AppData.GetTextString("stLSE");
				case SocioType.EII: return AppData.GetTextString("stEII");
				case SocioType.IEE: return AppData.GetTextString("stIEE");
				case SocioType.SLI: return AppData.GetTextString("stSLI");
				default: return AppData.GetTextString("unknown");
			}		
		}

		public static string TypeFull(SocioType type)
		{
			switch (type)
			{
				case SocioType.ILE: return AppData.GetTextString("stfILE");
				case SocioType.SEI: return AppData.GetTextString("stfSEI");
				case SocioType.ESE: return AppData.GetTextString("stfESE"); 

				case SocioType.LII: return AppData.GetTextString("stfLII");				
				case SocioType.EIE: return AppData.GetTextString("stfEIE");				
				case SocioType.LSI: return AppData.GetTextString("stfLSI");

				case SocioType.SLE: return AppData.GetTextString("stfSLE"); 
				case SocioType.IEI: return AppData.GetTextString("stfIEI"); 
				case SocioType.SEE: return AppData.GetTextString("stfSEE"); 

				case SocioType.ILI: return AppData.GetTextString("stfILI"); 
				case SocioType.LIE: return AppData.GetTextString("stfLIE"); 
				case SocioType.ESI: return AppData.GetTextString("stfESI"); 

				case SocioType.LSE: return AppData.GetTextString("stfLSE"); 
				case SocioType.EII: return AppData.GetTextString("stfEII"); 
				case SocioType.IEE: return AppData.GetTextString("stfIEE"); 
				case SocioType.SLI: return AppData.GetTextString("stfSLI"); 
				default: return AppData.GetTextString("unknown");	
			} 
		}

		/// <summary>
		/// Page names are the same literals in every language. Undefined enum values map to
		/// err404.html instead of throwing.
		/// </summary>
		public static string TypeURL(SocioType type)
		{
			switch (type)
			{
				case SocioType.ILE: return "stILE.html";
				case SocioType.SEI: return "stSEI.html";
				case SocioType.ESE: return "stESE.html"; 
				case SocioType.LII: return "stLII.html";				
				case SocioType.EIE: return "stEIE.html";				
				case SocioType.LSI: return "stLSI.html"; 
				case SocioType.SLE: return "stSLE.html"; 
				case SocioType.IEI: return "stIEI.html"; 
				case SocioType.SEE: return "stSEE.html"; 
				case SocioType.ILI: return "stILI.html"; 
				case SocioType.LIE: return "stLIE.html"; 
				case SocioType.ESI: return "stESI.html"; 
				case SocioType.LSE: return "stLSE.html"; 
				case SocioType.EII: return "stEII.html"; 
				case SocioType.IEE: return "stIEE.html"; 
				case SocioType.SLI: return "stSLI.html"; 
				default: return "err404.html";	
			}
		}


		/// <summary>
		/// Picks one pole per pair and scales its score by value * 250 / max, multiplying first so
		/// integer division loses less. The sum is then divided by 10, so four values equal to
		/// their maxima give 1000 / 10 = 100. Example: e = 30 with emax = 40 gives 7500 / 40 = 187;
		/// with the other three poles at their maxima the sum is 937, giving 93.
		/// </summary>
		private static int getCloseness(ResultScale scale, Aspect ei, Aspect sn, Aspect tf, Aspect jp)
		{
			// This return comes before any of the divisions by the max fields run. A zero here can
			// never beat the starting score of 0 in Type.
			if (scale.isMaxNull())
				return 0;
			// Accumulates the four scaled pole scores, each 250 when the value equals its max.
			int pr = 0;
			if (ei == Aspect.Extraversion)
				pr += scale.e * 250 / scale.emax;
			else
				pr += scale.i * 250 / scale.imax;
			if (sn == Aspect.Sensing)
				pr += scale.s * 250 / scale.smax; // sensorics
			else
				pr += scale.n * 250 / scale.nmax; 
			if (tf == Aspect.Thinking)
				pr += scale.t * 250 / scale.tmax; // logics
			else
				pr += scale.f * 250 / scale.fmax; 
			if (jp == Aspect.Judging)
				pr += scale.j * 250 / scale.jmax; // judging
			else
				pr += scale.p * 250 / scale.pmax; 
			// Integer division truncates, so a sum of 937 yields 93, not 94.
			return pr / 10;
		}

		/// <summary>
		/// Получение процентного соотношения. Предварительно должны быть посчитаны максимальные значения
		/// </summary>
		public static int TypeProximity(ResultScale scale, SocioType type)
		{
			// Each case passes the type's poles in the slot order getCloseness expects:
			// extraversion or introversion, sensing or intuition, thinking or feeling, judging or
			// perceiving. For example, ILE is scored on e, n, t and p. Undefined enum values score
			// 0.
			switch (type)
			{
				case SocioType.ILE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Intuition, Aspect.Thinking, Aspect.Perceiving);
				case SocioType.SEI:
					return getCloseness(scale, Aspect.Introversion, Aspect.Sensing, Aspect.Feeling, Aspect.Perceiving);
				case SocioType.ESE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Sensing, Aspect.Feeling, Aspect.Judging);
				case SocioType.LII:
					return getCloseness(scale, Aspect.Introversion, Aspect.Intuition, Aspect.Thinking, Aspect.Judging);
				case SocioType.EIE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Intuition, Aspect.Feeling, Aspect.Judging);
				case SocioType.LSI:
					return getCloseness(scale, Aspect.Introversion, Aspect.Sensing, Aspect.Thinking, Aspect.Judging);
				case SocioType.SLE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Sensing, Aspect.Thinking, Aspect.Perceiving);
				case SocioType.IEI:
					return getCloseness(scale, Aspect.Introversion, Aspect.Intuition, Aspect.Feeling, Aspect.Perceiving);
				case SocioType.SEE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Sensing, Aspect.Feeling, Aspect.Perceiving);
				case SocioType.ILI:
					return getCloseness(scale, Aspect.Introversion, Aspect.Intuition, Aspect.Thinking, Aspect.Perceiving);
				case SocioType.LIE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Intuition, Aspect.Thinking, Aspect.Judging);
				case SocioType.ESI:
					return getCloseness(scale, Aspect.Introversion, Aspect.Sensing, Aspect.Feeling, Aspect.Judging);
				case SocioType.LSE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Sensing, Aspect.Thinking, Aspect.Judging);
				case SocioType.EII:
					return getCloseness(scale, Aspect.Introversion, Aspect.Intuition, Aspect.Feeling, Aspect.Judging);
				case SocioType.IEE:
					return getCloseness(scale, Aspect.Extraversion, Aspect.Intuition, Aspect.Feeling, Aspect.Perceiving);
				case SocioType.SLI:
					return getCloseness(scale, Aspect.Introversion, Aspect.Sensing, Aspect.Thinking, Aspect.Perceiving);
				default:
					return 0;
			}
		}
		// возвращает соц-тип на основании результата тестирования
		public static SocioType Type(ResultScale scale)
		{
			// ILE is the fallback result when no type scores above 0, for instance when isMaxNull
			// makes every score 0.
			SocioType res = SocioType.ILE;
			int prox = 0;
			// Walks all types by numeric value; the bound 15 has to stay in step with the number
			// of SocioType members.
			for (int t=0; t<=15; t++)
			{
				// Each iteration recomputes the score from the scale; nothing is cached between
				// types.
				int prox2 = TypeProximity(scale, (SocioType)t);
				// Strict comparison keeps the first type that reaches the top score. If LII (3)
				// and ILI (9) both score 80, LII is returned.
				if (prox2 > prox)
				{
					res = (SocioType)t;
					prox = prox2;
				}
			}
			return res;
		}

		/// <summary>
		/// Item i holds the short name of (SocioType)i, so a selected index maps straight back to
		/// the type as long as this order is kept.
		/// </summary>
		public static void fillTypesCombo(ComboBox combo)
		{
			// Clearing first keeps repeated calls from appending a second set of sixteen names.
			combo.Items.Clear();
			for (int t=0; t<=15; t++)
				combo.Items.Add(TypeShort((SocioType)t));
		}

		/// <summary>
		/// Reads type1 as the row and type2 as the column, so argument order matters for order and
		/// revision relations. ILE to EIE is srOrderLeader, while EIE to ILE is srOrderFollower.
		/// Values outside 0 to 15 fall outside the arrays and raise IndexOutOfRangeException.
		/// </summary>
		public static SocioRelations Relations(SocioType type1, SocioType type2)
		{
			return relations[(int)type1][(int)type2];
		}

		/// <summary>
		/// Resolves the pair through Relations, so swapping the arguments can change the text. It
		/// then returns the localized string whose key matches the relation's member name.
		/// </summary>
		public static string RelationsName(SocioType type1, SocioType type2)
		{
			SocioRelations rels = Relations(type1, type2);
			switch (rels)
			{
				case SocioRelations.srDual: return AppData.GetTextString("srDual");
				case SocioRelations.srEqual: return AppData.GetTextString("srEqual");
				case SocioRelations.srActivation: return AppData.GetTextString("srActivation");
				case SocioRelations.srMirror: return AppData.GetTextString("srMirror");
				case SocioRelations.srSemidual: return AppData.GetTextString("srSemidual");
				case SocioRelations.srMirage: return AppData.GetTextString("srMirage");
				case SocioRelations.srRelatives: return AppData.GetTextString("srRelatives");
				case SocioRelations.srOrderLeader: return AppData.GetTextString("srOrderLeader");
				case SocioRelations.srOrderFollower: return AppData.GetTextString("srOrderFollower");
				case SocioRelations.srOpposite: return AppData.GetTextString("srOpposite");
				case SocioRelations.srQuasiequal: return AppData.GetTextString("srQuasiequal");
				case SocioRelations.srBusiness: return AppData.GetTextString("srBusiness");
				case SocioRelations.srSuperego: return AppData.GetTextString("srSuperego");
				case SocioRelations.srConflict: return AppData.GetTextString("srConflict");
				case SocioRelations.srRevisionLeader: return AppData.GetTextString("srRevisionLeader");
				case SocioRelations.srRevisionFollower: return AppData.GetTextString("srRevisionFollower");
				default: return AppData.GetTextString("unknown");				
			}
 			
		}

		/// <summary>
		/// Takes a relation rather than a pair of types, so callers first obtain it from Relations.
		/// Undefined values map to err404.html.
		/// </summary>
		public static string RelationsURL(SocioRelations rels)
		{
			switch (rels)
			{
				case SocioRelations.srDual: return "srDual.html";
				case SocioRelations.srEqual: return "srEqual.html";
				case SocioRelations.srActivation: return "srActivation.html";
				case SocioRelations.srMirror: return "srMirror.html";
				case SocioRelations.srSemidual: return "srSemidual.html";
				case SocioRelations.srMirage: return "srMirage.html";
				case SocioRelations.srRelatives: return "srRelatives.html";
				case SocioRelations.srOrderLeader: return "srOrderLeader.html";
				case SocioRelations.srOrderFollower: return "srOrderFollower.html";
				case SocioRelations.srOpposite: return "srOpposite.html";
				case SocioRelations.srQuasiequal: return "srQuasiequal.html";
				case SocioRelations.srBusiness: return "srBusiness.html";
				case SocioRelations.srSuperego: return "srSuperego.html";
				case SocioRelations.srConflict: return "srConflict.html";
				case SocioRelations.srRevisionLeader: return "srRevisionLeader.html";
				case SocioRelations.srRevisionFollower: return "srRevisionFollower.html";
				default: return "err404.html";				
			}
 			
		}

		/// <summary>
		/// Runs once, before any static member is first used, so Relations never reads an unfilled
		/// table. Row and column positions follow SocioType's numeric order, as the row labels
		/// show. Every diagonal cell is srEqual, and duals sit in adjacent pairs 0-1, 2-3 and so on
		/// up to 14-15. Swapping row and column keeps the relation for pairs such as ILE and LII
		/// (srMirror both ways). It turns leader into follower for order and revision relations, as
		/// with row 0 column 5 srRevisionLeader and row 5 column 0 srRevisionFollower.
		/// </summary>
		static SocioBase()
		{
			// [левый][правый]
			relations = new SocioRelations[][] {

	new SocioRelations[] {// 0 ILE
		SocioRelations.srEqual, // 0 ILE
		SocioRelations.srDual, // 1 SEI
		SocioRelations.srActivation, // 2 ESE
		SocioRelations.srMirror, // 3 LII
		SocioRelations.srOrderLeader, // 4 EIE
		SocioRelations.srRevisionLeader, // 5 LSI
		SocioRelations.srBusiness, // 6 SLE
		SocioRelations.srMirage, // 7 IEI
		SocioRelations.srSuperego, // 8 SEE
		SocioRelations.srOpposite, // 9 ILI
		SocioRelations.srQuasiequal, // 10 LIE
		SocioRelations.srConflict, // 11 ESI
		SocioRelations.srOrderFollower, // 12 LSE
		SocioRelations.srRevisionFollower, // 13 EII
		SocioRelations.srRelatives, // 14 IEE
		SocioRelations.srSemidual // 15 SLI
	},
	new SocioRelations[] {// 1 SEI
		SocioRelations.srDual, // 0 ILE
		SocioRelations.srEqual, // 1 SEI
		SocioRelations.srMirror, // 2 ESE
		SocioRelations.srActivation, // 3 LII
		SocioRelations.srRevisionLeader, // 4 EIE
		SocioRelations.srOrderLeader, // 5 LSI
		SocioRelations.srMirage, // 6 SLE
		SocioRelations.srBusiness, // 7 IEI
		SocioRelations.srOpposite, // 8 SEE
		SocioRelations.srSuperego, // 9 ILI
		SocioRelations.srConflict, // 10 LIE
		SocioRelations.srQuasiequal, // 11 ESI
		SocioRelations.srRevisionFollower, // 12 LSE
		SocioRelations.srOrderFollower, // 13 EII
		SocioRelations.srSemidual, // 14 IEE
		SocioRelations.srRelatives // 15 SLI
	},
	new SocioRelations[] {// 2 ESE
		SocioRelations.srActivation, // 0 ILE
		SocioRelations.srMirror, // 1 SEI
		SocioRelations.srEqual, // 2 ESE
		SocioRelations.srDual, // 3 LII
		SocioRelations.srRelatives, // 4 EIE
		SocioRelations.srSemidual, // 5 LSI
		SocioRelations.srOrderFollower, // 6 SLE
		SocioRelations.srRevisionFollower, // 7 IEI
		SocioRelations.srQuasiequal, // 8 SEE
		SocioRelations.srConflict, // 9 ILI
		SocioRelations.srSuperego, // 10 LIE
		SocioRelations.srOpposite, // 11 ESI
		SocioRelations.srBusiness, // 12 LSE
		SocioRelations.srMirage, // 13 EII
		SocioRelations.srOrderLeader, // 14 IEE
		SocioRelations.srRevisionLeader // 15 SLI
	},
	new SocioRelations[] {// 3 LII
		SocioRelations.srMirror, // 0 ILE
		SocioRelations.srActivation, // 1 SEI
		SocioRelations.srDual, // 2 ESE
		SocioRelations.srEqual, // 3 LII
		SocioRelations.srSemidual, // 4 EIE
		SocioRelations.srRelatives, // 5 LSI
		SocioRelations.srRevisionFollower, // 6 SLE
		SocioRelations.srOrderFollower, // 7 IEI
		SocioRelations.srConflict, // 8 SEE
		SocioRelations.srQuasiequal, // 9 ILI
		SocioRelations.srOpposite, // 10 LIE
		SocioRelations.srSuperego, // 11 ESI
		SocioRelations.srMirage, // 12 LSE
		SocioRelations.srBusiness, // 13 EII
		SocioRelations.srRevisionLeader, // 14 IEE
		SocioRelations.srOrderLeader // 15 SLI
	},
	new SocioRelations[] {// 4 EIE
		SocioRelations.srOrderFollower, // 0 ILE
		SocioRelations.srRevisionFollower, // 1 SEI
		SocioRelations.srRelatives, // 2 ESE
		SocioRelations.srSemidual, // 3 LII
		SocioRelations.srEqual, // 4 EIE
		SocioRelations.srDual, // 5 LSI
		SocioRelations.srActivation, // 6 SLE
		SocioRelations.srMirror, // 7 IEI
		SocioRelations.srOrderLeader, // 8 SEE
		SocioRelations.srRevisionLeader, // 9 ILI
		SocioRelations.srBusiness, // 10 LIE
		SocioRelations.srMirage, // 11 ESI
		SocioRelations.srSuperego, // 12 LSE
		SocioRelations.srOpposite, // 13 EII
		SocioRelations.srQuasiequal, // 14 IEE
		SocioRelations.srConflict // 15 SLI
	},
	new SocioRelations[] {// 5 LSI
		SocioRelations.srRevisionFollower, // 0 ILE
		SocioRelations.srOrderFollower, // 1 SEI
		SocioRelations.srSemidual, // 2 ESE
		SocioRelations.srRelatives, // 3 LII
		SocioRelations.srDual, // 4 EIE
		SocioRelations.srEqual, // 5 LSI
		SocioRelations.srMirror, // 6 SLE
		SocioRelations.srActivation, // 7 IEI
		SocioRelations.srRevisionLeader, // 8 SEE
		SocioRelations.srOrderLeader, // 9 ILI
		SocioRelations.srMirage, // 10 LIE
		SocioRelations.srBusiness, // 11 ESI
		SocioRelations.srOpposite, // 12 LSE
		SocioRelations.srSuperego, // 13 EII
		SocioRelations.srConflict, // 14 IEE
		SocioRelations.srQuasiequal // 15 SLI
	},
	new SocioRelations[] {// 6 SLE
		SocioRelations.srBusiness, // 0 ILE
		SocioRelations.srMirage, // 1 SEI
		SocioRelations.srOrderLeader, // 2 ESE
		SocioRelations.srRevisionLeader, // 3 LII
		SocioRelations.srActivation, // 4 EIE
		SocioRelations.srMirror, // 5 LSI
		SocioRelations.srEqual, // 6 SLE
		SocioRelations.srDual, // 7 IEI
		SocioRelations.srRelatives, // 8 SEE
		SocioRelations.srSemidual, // 9 ILI
		SocioRelations.srOrderFollower, // 10 LIE
		SocioRelations.srRevisionFollower, // 11 ESI
		SocioRelations.srQuasiequal, // 12 LSE
		SocioRelations.srConflict, // 13 EII
		SocioRelations.srSuperego, // 14 IEE
		SocioRelations.srOpposite // 15 SLI
	},
	new SocioRelations[] {// 7 IEI
		SocioRelations.srMirage, // 0 ILE
		SocioRelations.srBusiness, // 1 SEI
		SocioRelations.srRevisionLeader, // 2 ESE
		SocioRelations.srOrderLeader, // 3 LII
		SocioRelations.srMirror, // 4 EIE
		SocioRelations.srActivation, // 5 LSI
		SocioRelations.srDual, // 6 SLE
		SocioRelations.srEqual, // 7 IEI
		SocioRelations.srSemidual, // 8 SEE
		SocioRelations.srRelatives, // 9 ILI
		SocioRelations.srRevisionFollower, // 10 LIE
		SocioRelations.srOrderFollower, // 11 ESI
		SocioRelations.srConflict, // 12 LSE
		SocioRelations.srQuasiequal, // 13 EII
		SocioRelations.srOpposite, // 14 IEE
		SocioRelations.srSuperego // 15 SLI
	},
	new SocioRelations[] {// 8 SEE
		SocioRelations.srSuperego, // 0 ILE
		SocioRelations.srOpposite, // 1 SEI
		SocioRelations.srQuasiequal, // 2 ESE
		SocioRelations.srConflict, // 3 LII
		SocioRelations.srOrderFollower, // 4 EIE
		SocioRelations.srRevisionFollower, // 5 LSI
		SocioRelations.srRelatives, // 6 SLE
		SocioRelations.srSemidual, // 7 IEI
		SocioRelations.srEqual, // 8 SEE
		SocioRelations.srDual, // 9 ILI
		SocioRelations.srActivation, // 10 LIE
		SocioRelations.srMirror, // 11 ESI
		SocioRelations.srOrderLeader, // 12 LSE
		SocioRelations.srRevisionLeader, // 13 EII
		SocioRelations.srBusiness, // 14 IEE
		SocioRelations.srMirage // 15 SLI
	},
	new SocioRelations[] {// 9 ILI
		SocioRelations.srOpposite, // 0 ILE
		SocioRelations.srSuperego, // 1 SEI
		SocioRelations.srConflict, // 2 ESE
		SocioRelations.srQuasiequal, // 3 LII
		SocioRelations.srRevisionFollower, // 4 EIE
		SocioRelations.srOrderFollower, // 5 LSI
		SocioRelations.srSemidual, // 6 SLE
		SocioRelations.srRelatives, // 7 IEI
		SocioRelations.srDual, // 8 SEE
		SocioRelations.srEqual, // 9 ILI
		SocioRelations.srMirror, // 10 LIE
		SocioRelations.srActivation, // 11 ESI
		SocioRelations.srRevisionLeader, // 12 LSE
		SocioRelations.srOrderLeader, // 13 EII
		SocioRelations.srMirage, // 14 IEE
		SocioRelations.srBusiness // 15 SLI
	},
	new SocioRelations[] {// 10 LIE
		SocioRelations.srQuasiequal, // 0 ILE
		SocioRelations.srConflict, // 1 SEI
		SocioRelations.srSuperego, // 2 ESE
		SocioRelations.srOpposite, // 3 LII
		SocioRelations.srBusiness, // 4 EIE
		SocioRelations.srMirage, // 5 LSI
		SocioRelations.srOrderLeader, // 6 SLE
		SocioRelations.srRevisionLeader, // 7 IEI
		SocioRelations.srActivation, // 8 SEE
		SocioRelations.srMirror, // 9 ILI
		SocioRelations.srEqual, // 10 LIE
		SocioRelations.srDual, // 11 ESI
		SocioRelations.srRelatives, // 12 LSE
		SocioRelations.srSemidual, // 13 EII
		SocioRelations.srOrderFollower, // 14 IEE
		SocioRelations.srRevisionFollower // 15 SLI
	},
	new SocioRelations[] {// 11 ESI
		SocioRelations.srConflict, // 0 ILE
		SocioRelations.srQuasiequal, // 1 SEI
		SocioRelations.srOpposite, // 2 ESE
		SocioRelations.srSuperego, // 3 LII
		SocioRelations.srMirage, // 4 EIE
		SocioRelations.srBusiness, // 5 LSI
		SocioRelations.srRevisionLeader, // 6 SLE
		SocioRelations.srOrderLeader, // 7 IEI
		SocioRelations.srMirror, // 8 SEE
		SocioRelations.srActivation, // 9 ILI
		SocioRelations.srDual, // 10 LIE
		SocioRelations.srEqual, // 11 ESI
		SocioRelations.srSemidual, // 12 LSE
		SocioRelations.srRelatives, // 13 EII
		SocioRelations.srRevisionFollower, // 14 IEE
		SocioRelations.srOrderFollower // 15 SLI
	},
	new SocioRelations[] {// 12 LSE
		SocioRelations.srOrderLeader, // 0 ILE
		SocioRelations.srRevisionLeader, // 1 SEI
		SocioRelations.srBusiness, // 2 ESE
		SocioRelations.srMirage, // 3 LII
		SocioRelations.srSuperego, // 4 EIE
		SocioRelations.srOpposite, // 5 LSI
		SocioRelations.srQuasiequal, // 6 SLE
		SocioRelations.srConflict, // 7 IEI
		SocioRelations.srOrderFollower, // 8 SEE
		SocioRelations.srRevisionFollower, // 9 ILI
		SocioRelations.srRelatives, // 10 LIE
		SocioRelations.srSemidual, // 11 ESI
		SocioRelations.srEqual, // 12 LSE
		SocioRelations.srDual, // 13 EII
		SocioRelations.srActivation, // 14 IEE
		SocioRelations.srMirror // 15 SLI
	},
	new SocioRelations[] {// 13 EII
		SocioRelations.srRevisionLeader, // 0 ILE
		SocioRelations.srOrderLeader, // 1 SEI
		SocioRelations.srMirage, // 2 ESE
		SocioRelations.srBusiness, // 3 LII
		SocioRelations.srOpposite, // 4 EIE
		SocioRelations.srSuperego, // 5 LSI
		SocioRelations.srConflict, // 6 SLE
		SocioRelations.srQuasiequal, // 7 IEI
		SocioRelations.srRevisionFollower, // 8 SEE
		SocioRelations.srOrderFollower, // 9 ILI
		SocioRelations.srSemidual, // 10 LIE
		SocioRelations.srRelatives, // 11 ESI
		SocioRelations.srDual, // 12 LSE
		SocioRelations.srEqual, // 13 EII
		SocioRelations.srMirror, // 14 IEE
		SocioRelations.srActivation // 15 SLI
	},
	new SocioRelations[] {// 14 IEE
		SocioRelations.srRelatives, // 0 ILE
		SocioRelations.srSemidual, // 1 SEI
		SocioRelations.srOrderFollower, // 2 ESE
		SocioRelations.srRevisionFollower, // 3 LII
		SocioRelations.srQuasiequal, // 4 EIE
		SocioRelations.srConflict, // 5 LSI
		SocioRelations.srSuperego, // 6 SLE
		SocioRelations.srOpposite, // 7 IEI
		SocioRelations.srBusiness, // 8 SEE
		SocioRelations.srMirage, // 9 ILI
		SocioRelations.srOrderLeader, // 10 LIE
		SocioRelations.srRevisionLeader, // 11 ESI
		SocioRelations.srActivation, // 12 LSE
		SocioRelations.srMirror, // 13 EII
		SocioRelations.srEqual, // 14 IEE
		SocioRelations.srDual // 15 SLI
	},
	new SocioRelations[] {// 15 SLI
		SocioRelations.srSemidual, // 0 ILE
		SocioRelations.srRelatives, // 1 SEI
		SocioRelations.srRevisionFollower, // 2 ESE
		SocioRelations.srOrderFollower, // 3 LII
		SocioRelations.srConflict, // 4 EIE
		SocioRelations.srQuasiequal, // 5 LSI
		SocioRelations.srOpposite, // 6 SLE
		SocioRelations.srSuperego, // 7 IEI
		SocioRelations.srMirage, // 8 SEE
		SocioRelations.srBusiness, // 9 ILI
		SocioRelations.srRevisionLeader, // 10 LIE
		SocioRelations.srOrderLeader, // 11 ESI
		SocioRelations.srMirror, // 12 LSE
		SocioRelations.srActivation, // 13 EII
		SocioRelations.srDual, // 14 IEE
		SocioRelations.srEqual // 15 SLI
	}
	};
		}

	
	}
}
