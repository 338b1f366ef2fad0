/*
 * Holds eight integer scores, each paired with a maximum, plus a quick-test flag, and copies,
 * resets and serializes them as one record. Load and Save share one fixed field order (eight
 * scores, eight maxima, then the flag), so data written by Save reads back correctly only through
 * Load.
 */
namespace Socio
{
	public class ResultScale
	{
		// class fields
		public int e;
		public int i;
		public int s;
		public int n;
		public int t;
		public int f;
		public int j;
		public int p;
		public int emax;
		public int imax;
		public int smax;
		public int nmax;
		public int tmax;
		public int fmax;
		public int jmax;
		public int pmax;
		public bool quickTest;

		// constructors 
		public ResultScale()
		{
			reset();
		}    // default constructor

		public ResultScale( ResultScale b )
		{
			// Copies every field one by one, so the argument must not be null.
			e = b.e;   i = b.i;   s = b.s;   n = b.n;   t = b.t;   f = b.f;   j = b.j;   p = b.p;
			emax= b.emax;        imax= b.imax;        smax= b.smax;       nmax= b.nmax;        tmax= b.tmax;    fmax= b.fmax;    jmax= b.jmax;     pmax= b.pmax;
			quickTest = b.quickTest;
		}         // copy constructor
		// class methods      

		//is Null?
		public bool	isNull()	{	return (e==0&&i==0&&s==0&&n==0&&t==0&&f==0&&j==0&&p==0);	}
		/// <summary>
		/// True if any one maximum is zero, while isNull needs all eight scores at zero; for
		/// example, only pmax at zero still gives true.
		/// </summary>
		public bool	isMaxNull()	{	return (emax==0||imax==0||smax==0||nmax==0||tmax==0||fmax==0||jmax==0||pmax==0);	}

		public void reset()
		{
			e = i = s = n = t = f = j = p = 0;
			emax = imax = smax = nmax = tmax = fmax = jmax = pmax = 0;
			quickTest=false;
		}


		/// <summary>
		/// Reads sixteen four-byte integers and then one boolean; if the stream ends early, the
		/// reader throws after the earlier fields are already overwritten.
		/// </summary>
		public void Load( System.IO.BinaryReader reader )
		{
			e = reader.ReadInt32();
			i = reader.ReadInt32();
			s = reader.ReadInt32();
			n = reader.ReadInt32();
			t = reader.ReadInt32();
			f = reader.ReadInt32();
			j = reader.ReadInt32();
			p = reader.ReadInt32();
 
			emax = reader.ReadInt32();
			imax = reader.ReadInt32();
			smax = reader.ReadInt32();
			nmax = reader.ReadInt32();
			tmax = reader.ReadInt32();
			fmax = reader.ReadInt32();
			jmax = reader.ReadInt32();
			pmax = reader.ReadInt32();
			quickTest = reader.ReadBoolean();
		}


		public void Save( System.IO.BinaryWriter writer )
		{
			writer.Write( e );
			writer.Write( i );
			writer.Write( s );
			writer.Write( n );
			writer.Write( t );
			writer.Write( f );
			writer.Write( j );
			writer.Write( p );
 
			writer.Write( emax );
			writer.Write( imax );
			writer.Write( smax );
			writer.Write( nmax );
			writer.Write( tmax );
			writer.Write( fmax );
			writer.Write( jmax );
			writer.Write( pmax );

			// The flag goes last, which is where Load reads it.
			writer.Write( quickTest );
		}
	} //END of ResultScale
} //end of Socio
