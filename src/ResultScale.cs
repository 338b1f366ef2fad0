namespace Socio
{
	public class ResultScale
	{
		// class fields
		public int Effort;
		public int Intellect;
		public int Spirit;
		public int Nerve;
		public int Tenacity;
		public int Focus;
		public int Judgement;
		public int Presence;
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

		/// <summary>
		/// Copies every field; b must not be null.
		/// </summary>
		public ResultScale( ResultScale b )
		{
			Effort = b.Effort;   Intellect = b.Intellect;   Spirit = b.Spirit;   Nerve = b.Nerve;   Tenacity = b.Tenacity;   Focus = b.Focus;   Judgement = b.Judgement;   Presence = b.Presence;
			emax= b.emax;        imax= b.imax;        smax= b.smax;       nmax= b.nmax;        tmax= b.tmax;    fmax= b.fmax;    jmax= b.jmax;     pmax= b.pmax;
			quickTest = b.quickTest;
		}         // copy constructor
		// class methods      

		//is Null?
		public bool	isNull()	{	return (Effort==0&&Intellect==0&&Spirit==0&&Nerve==0&&Tenacity==0&&Focus==0&&Judgement==0&&Presence==0);	}
		/// <summary>
		/// True if any single maximum is zero, whereas isNull needs all eight scores to be zero.
		/// </summary>
		public bool	isMaxNull()	{	return (emax==0||imax==0||smax==0||nmax==0||tmax==0||fmax==0||jmax==0||pmax==0);	}

		public void reset()
		{
			Effort = Intellect = Spirit = Nerve = Tenacity = Focus = Judgement = Presence = 0;
			emax = imax = smax = nmax = tmax = fmax = jmax = pmax = 0;
			quickTest=false;
		}


		/// <summary>
		/// Reads the layout Save writes, so changing the order on either side misreads existing
		/// files. A truncated stream throws EndOfStreamException.
		/// </summary>
		public void Load( System.IO.BinaryReader reader )
		{
			Effort = reader.ReadInt32();
			Intellect = reader.ReadInt32();
			Spirit = reader.ReadInt32();
			Nerve = reader.ReadInt32();
			Tenacity = reader.ReadInt32();
			Focus = reader.ReadInt32();
			Judgement = reader.ReadInt32();
			Presence = reader.ReadInt32();
 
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


		/// <summary>
		/// Writes eight scores, eight maxima, then the flag: sixteen 4-byte Int32 values plus one
		/// bool byte, 65 bytes per record. Load must read in this same order.
		/// </summary>
		public void Save( System.IO.BinaryWriter writer )
		{
			writer.Write( Effort );
			writer.Write( Intellect );
			writer.Write( Spirit );
			writer.Write( Nerve );
			writer.Write( Tenacity );
			writer.Write( Focus );
			writer.Write( Judgement );
			writer.Write( Presence );
 
			writer.Write( emax );
			writer.Write( imax );
			writer.Write( smax );
			writer.Write( nmax );
			writer.Write( tmax );
			writer.Write( fmax );
			writer.Write( jmax );
			writer.Write( pmax );

			writer.Write( quickTest );
		}
	} //END of ResultScale
} //end of Socio
