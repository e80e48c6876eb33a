/*
 * Holds each drawing's publish state as a PublishInfo with a list of LayoutInfo entries. Commands
 * creates them, reads them and sets their flags. New layouts start selected for publishing. New
 * drawings start retryable, not failed and not skipped.
 */
using System;
using System.Collections.Generic;
namespace BatchPlot
{
	public class LayoutInfo
	{
		private string mLayout;
		private bool mIsModel;
		private bool mPublish;
		public bool IsModel {
			get { return mIsModel; }
			set { mIsModel = value; }
		}
		public String Layout {
			get { return mLayout; }
			set { mLayout = value;}
		}
		public bool Publish {
			get { return mPublish; }
			set { mPublish = value; }
		}
		
		/// <summary>
		/// Every layout starts selected. Commands unselects model layouts or those beyond the trial
		/// limit.
		/// </summary>
		public LayoutInfo()	{
			mPublish = true;
		}
		public LayoutInfo Copy() {
			return new LayoutInfo {Layout=Layout,Publish=Publish,IsModel=IsModel};
		}
		public override string ToString()
		{
			return this.Layout;
		}
	}
	
	public class PublishInfo
	{
		private List<LayoutInfo> mLayouts;
		private string mDwgName;
		private bool mPublished;
		/// <summary>
		/// Both times start from the same default string until a publish or a restored run sets
		/// them.
		/// </summary>
		private string mDwfPubTime = bk.bl.F();
		private string mPdfPubTime = bk.bl.F();
		private int mIndex;
		/// <summary>
		/// Retry is allowed by default. Only an explicit false, set when a file cannot be read,
		/// blocks it.
		/// </summary>
		private bool mCanRetry = true;
		private bool mSkipDwg;
		private bool mFailed;
		
		public PublishInfo()
		{
			mLayouts = new List<LayoutInfo>();
			mFailed = false;
			mSkipDwg = false;
		}
		
		public List<LayoutInfo> LayoutInfos {
			get { return mLayouts; }
			set { mLayouts = value; }
		}
		public string DwfPubTime {
			get { return mDwfPubTime; }
			set { mDwfPubTime = value; }
		}
		public string PdfPubTime {
			get { return mPdfPubTime; }
			set { mPdfPubTime = value; }
		}
		public string DwgName {
			get { return mDwgName; }
			set { mDwgName = value; }
		}
		public bool Published {
			get { return mPublished; }
			set { mPublished = value; }
		}
		public int Index {
			get { return mIndex; }
			set { mIndex = value; }
		}
		
		public bool CanRetry {
			get { return mCanRetry; }
			set { mCanRetry = value; }
		}
		
		public bool SkipDwg {
			get { return mSkipDwg; }
			set { mSkipDwg = value; }
		}
		
		public bool Failed {
			get { return mFailed; }
			set { mFailed = value; }
		}
		
		public void Add(string LayoutName, bool IsModel) {
			LayoutInfo LI = new LayoutInfo();
			LI.Layout = LayoutName;
			LI.IsModel = IsModel;
			this.LayoutInfos.Add(LI);
		}
		
		/// <summary>
		/// Deep-copies the layouts through LayoutInfo.Copy, so edits to the copy's layouts leave
		/// the original alone. Published and both publish times are not copied, so the copy keeps
		/// their defaults.
		/// </summary>
		public PublishInfo Copy() {
			PublishInfo PI = new PublishInfo();
			PI.Failed= this.Failed;
			PI.Index = this.Index;
			PI.SkipDwg = this.SkipDwg;
			PI.DwgName= this.DwgName;
			PI.CanRetry= this.CanRetry;
			foreach(LayoutInfo li in this.LayoutInfos) {
				LayoutInfo layout = li.Copy();
				PI.LayoutInfos.Add(layout);
			}
			return PI;
		}
		
		public override string ToString()
		{
			// Shows only the drawing's file name, without its folder or extension.
			return System.IO.Path.GetFileNameWithoutExtension(this.DwgName);
		}
	}
}
