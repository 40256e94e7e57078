/*
 * Holds the compression options for AviWriter and owns the COMPVARS pointer passed with them,
 * freeing it through ICCompressorFree on Dispose, in the finalizer, and in SetValue before it is
 * replaced.
 */
namespace VFWWrapper
{
	using System;

	public class CompressOption:System.IDisposable
	{
		private Definition.AVICOMPRESSOPTIONS option = new Definition.AVICOMPRESSOPTIONS();
		unsafe Definition.COMPVARS *pcom = null;

		public CompressOption()
		{
		}
		~CompressOption()
		{
			Dispose();
		}
		internal unsafe CompressOption(Definition.AVICOMPRESSOPTIONS _option,Definition.COMPVARS *_pcom)
		{
			SetValue(_option,_pcom);
		}
		internal unsafe void SetValue(Definition.AVICOMPRESSOPTIONS _option,Definition.COMPVARS *_pcom)
		{
			// Frees the previously held pointer before taking ownership of the new one.
			this.Dispose();
			this.option = _option;
			this.pcom = _pcom;
		}
		internal Definition.AVICOMPRESSOPTIONS Option
		{
			get {return this.option;}
		}
		#region IDisposable メンバ

        public unsafe void Dispose()
        {
	        if(pcom != null)
		        Definition.ICCompressorFree(pcom);
	        // Cleared so that a later Dispose or the finalizer does not free it twice.
	        pcom = null;
        }

		#endregion
	}
}
