/*
 * Runs an AutoCAD session command that publishes a folder of drawings to DWF and/or PDF, one
 * multi-sheet output per drawing. BatchPublishCommand either takes options from a dialog and fills
 * the static PubInfo list through BuildList, or restores a saved run through RunState when the
 * variable read into FileDia is 1. It then walks PubInfo in order, opening each drawing once and
 * calling ExternalPlot per format, while updating a modeless status dialog and one ReportLog per
 * format. Progress is recorded through RunState so a helper process started by StartRegulator, or
 * RetryFailedDrawings, can drive a later run that resumes from the state file.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Security;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Publishing;

using Ap = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.Internal;

namespace BatchPlot {
	public class Commands {
        /// <summary>
        /// One entry per source drawing, shared by every method here. It is static, so it survives
        /// between command runs, and RetryFailedDrawings can change entries left by the previous
        /// run.
        /// </summary>
        private static List<PublishInfo> PubInfo = new List<PublishInfo>();
        
		/// <summary>
		/// -1 means licensed and unlimited. Any other value counts publishable layouts in trial
		/// use. It is static and is only reset from -1, so the count builds up across runs in a
		/// session.
		/// </summary>
		public static long TTcounter = 0;
		internal const string strDone = "Done";
		internal const string strSuccess = "Published";
		internal const string strFailure = "Failed";
		internal const string strSkipped = "Skipped";
		internal const string strCorruptDwg = "Corrupt drawing";
		internal const string RegulatorExe = "ALVIRIO-BatchPublishRegulator.exe";
		private const string strCmdMethodName = "BATCH_PUBLISH";
		internal const string DWF = "dwf";
		internal const string PDF = "pdf";
		internal const string DWG = "dwg";
		internal const string DXF = "dxf";
		internal const string LOG = "log";

		private static bool _PdfEnabled = false;
		public static List<PublishInfo> PubInfos {
			get { return PubInfo; }
			set { PubInfo = value; }
		}
        
        public static bool PdfEnabled {
			get { return _PdfEnabled; }
			set { _PdfEnabled = value; }
		}
        
		
		/// <summary>
		/// Below major version 17 it only shows a message and returns, leaving PdfEnabled and
		/// TTcounter unchanged. PDF is enabled from major version 18. An unlicensed run turns -1
		/// into 0 but keeps a positive count, so earlier trial use still applies.
		/// </summary>
		public static void CheckLicense() {
			if (Ap.Version.Major < 17) {
				MessageBox.Show(bk.bl.z(), bk.bl.aA());
				return;
			}
			_PdfEnabled = Ap.Version.Major >= 18;
			Editor ed = Ap.DocumentManager.MdiActiveDocument.Editor;
			bool IsPro = false;
			int days = 0;
			if(StartUp_Class_1._License.CheckLicenseOrTrial(false, ref days, false) == AlviRio.License.Status.Licensed) {
				IsPro = true;
			}
			if(IsPro) {
				TTcounter = -1;
			} else {
				ed.WriteMessage(bk.bl.aa());
				if(TTcounter == -1L) {
					TTcounter = 0;
				}
			}
		}
		
		private static void StartRegulator(string StateFile, string OutputDir, string TimeOut) {
			try {
				// The helper executable is looked for in the folder that holds this plugin
				// assembly.
				string CmdFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + bk.bl.aB();
				if(File.Exists(CmdFile)) {
					Process p = new Process();
					p.StartInfo.FileName = CmdFile;
					Version v = Ap.Version;
					// The arguments are the state file, output folder, timeout, this process's id
					// and the host version, joined by a separator. The version is given as major
					// alone, or major plus minor when minor is above 0.
					string args = bk.bl.ab() +
					              StateFile + bk.bl.aC() +
					              OutputDir + bk.bl.aC() +
					              TimeOut + bk.bl.aC() +
					              Process.GetCurrentProcess().Id.ToString() + bk.bl.aC() +
					              v.Major.ToString() + (v.Minor > 0 ? bk.bl.ac() + v.Minor.ToString() : bk.bl.F()) + bk.bl.aD();
					p.StartInfo.Arguments = args;
					p.Start();
				} else {
					Editor ed = Ap.DocumentManager.MdiActiveDocument.Editor;
					ed.WriteMessage(bk.bl.ad());
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Clears the list before scanning only the top level of srcDir. When neither pattern
		/// matches, it alerts and returns false. Otherwise it returns true even if the dwg and dxf
		/// switches exclude every file found. All DWG entries come before DXF entries, which sets
		/// the order the publish loop follows.
		/// </summary>
		public static bool BuildList(string srcDir, bool dwg, bool dxf) {
			PubInfo.Clear();
			string[] dwgFiles = System.IO.Directory.GetFiles(srcDir + bk.bl.aE(), bk.bl.ae(), SearchOption.TopDirectoryOnly);
			string[] dxfFiles = System.IO.Directory.GetFiles(srcDir + bk.bl.aE(), bk.bl.aF(), SearchOption.TopDirectoryOnly);
			if(dwgFiles.Length < 1 && dxfFiles.Length < 1) {
				Ap.ShowAlertDialog(bk.bl.af());
				return false;
			}
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// The active document is locked while the side databases are read.
			using(Ap.DocumentManager.MdiActiveDocument.LockDocument()) {
				if(dwg) {
					foreach(string srcFile in dwgFiles) {
						BuildList(srcFile, true);
					}
				}
				if(dxf) {
					foreach(string srcFile in dxfFiles) {
						BuildList(srcFile, false);
					}
				}
			}
			System.Windows.Forms.Cursor.Current = oldCursor;
			return true;
		}
		
		/// <summary>
		/// The entry is added before reading, so an unreadable file still appears in the list. The
		/// file is read into a separate database that never becomes the current one. On any
		/// exception the entry is marked Failed with CanRetry false, which keeps it out of later
		/// retries.
		/// </summary>
		private static bool BuildList(string srcFile, bool dwg) {
			bool flag = true;
			PublishInfo info = new PublishInfo();
			PubInfo.Add(info);
			try {
				info.DwgName = srcFile;
				Database wdb = new Database(false, true);
				using(wdb) {
					if(dwg) {
						wdb.ReadDwgFile(srcFile, System.IO.FileShare.ReadWrite, true, bk.bl.F());
					} else {
						wdb.DxfIn(srcFile, null);
					}
					Transaction wTm = wdb.TransactionManager.StartTransaction();
					using(wTm) {
						foreach(DBDictionaryEntry wLay in (DBDictionary)wTm.GetObject(wdb.LayoutDictionaryId, OpenMode.ForRead)) {
							DictionaryEntry wLayEntry = (DictionaryEntry)wLay;
							Layout wplLayout = (Layout)wTm.GetObject((ObjectId)wLayEntry.Value, OpenMode.ForRead);
							// Records each layout's dictionary name together with whether it is
							// the model layout.
							info.Add(wLayEntry.Key.ToString(), wplLayout.ModelType);
						}
						wTm.Commit();
					}
				}
			} catch {
				info.Failed = true;
				info.CanRetry = false;
				flag = false;
			}
			return flag;
		}
        public static bool ValidCadVersion(double maxversion) {
            bool retVal = false;
            object rawversion = Ap.GetSystemVariable(bk.bl.aG());
            double extractversion;
            // Only the first four characters are parsed. For example, a value starting "24.3"
            // gives 24.3, which passes a limit of 25.1.
            if (rawversion != null && double.TryParse(rawversion.ToString().Substring(0, 4), out extractversion) && extractversion <= maxversion)
                retVal = true;
            return retVal;
        }
		

		/// <summary>
		/// Session flag makes the command run in application context, which lets it open and close
		/// documents through DocumentManager.
		/// </summary>
		[CommandMethod("CADXPLUGINS", "CADXBATCHPUBLISH", CommandFlags.Session)]
		public static void BatchPublishCommand() {
			if (!ValidCadVersion(25.1)) {
				MessageBox.Show(
				    bk.bl.ag(),
				    bk.bl.aH(),
				    MessageBoxButtons.OK,
				    MessageBoxIcon.Information
				    );
				return;
			}
            PubInfo.Clear();
            CheckLicense();
			short cmdActive = (short)Ap.GetSystemVariable(bk.bl.ah());
			// When the variable read into cmdActive is 1, the command stops with a message and
			// changes nothing.
			if(cmdActive == 1) {
				MessageBox.Show(bk.bl.aI(), bk.bl.V());
				return;
			}
			// The state path comes from a system variable that the finally block clears, so that
			// path serves only this run.
			RunState.Open((string)Ap.GetSystemVariable(bk.bl.ai()));
			short FileDia = (short)Ap.GetSystemVariable(bk.bl.aJ());
			// These three values are captured before the run changes them and are written back in
			// the finally block.
			object savedFileDiaVal = Ap.GetSystemVariable(bk.bl.aj());
			object savedEmbeddedFilesVal = Ap.GetSystemVariable(bk.bl.aK());
			object savedHatchVal = Ap.GetSystemVariable(bk.bl.ak());
			string wSourceDir = bk.bl.F();
			string wDwfOutDir = bk.bl.F();
			string wPdfOutDir = bk.bl.F();
			bool wPublishDwf = false;
			bool wPublishPdf = false;
			ReportLog wReportDwf = null;
			ReportLog wReportPdf = null;
			string wLogFileDwf = bk.bl.F();
			string wLogFilePdf = bk.bl.F();
			bool wLeaveOutModel = false;
			bool wIncludeDwg = false;
			bool wIncludeDxf = false;
			bool wSkipUpToDate = false;
			bool wIsScriptPublish = false;
			string wTimeOut = bk.bl.E();
			if(FileDia != 1) {
				BatchPublishDlg frmDlg = new BatchPublishDlg();
				if(Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(frmDlg) != DialogResult.OK) {
					return;
				}
				if(!frmDlg.Publish) {
					return;
				}
				wSourceDir = frmDlg.GetSourceDWGdirectory();
				wDwfOutDir = frmDlg.GetPublishPath_dwf();
				wPdfOutDir = frmDlg.GetPublishPath_pdf();
				wPublishDwf = frmDlg.PublishDWF();
				wPublishPdf = frmDlg.PublishPDF();
				wTimeOut = frmDlg.Timeout;
				// Passed by ref after the dialog's timeout is read, so the saved settings may
				// replace it.
				ConfigureDlg.GetSavedSettings(ref wIncludeDwg, ref wIncludeDxf, ref wTimeOut, ref wSkipUpToDate, ref wLeaveOutModel);
				if(wPublishDwf) {
					// ReportLog adds a time suffix to the name, so the actual file name is read
					// back from it.
					wLogFileDwf = wDwfOutDir + bk.bl.aL();
					wReportDwf = new ReportLog(wLogFileDwf);
					wLogFileDwf = wReportDwf.getLogFileName();
				}
				if(wPublishPdf) {
					wLogFilePdf = wPdfOutDir + bk.bl.al();
					wReportPdf = new ReportLog(wLogFilePdf);
					wLogFilePdf = wReportPdf.getLogFileName();
				}
				// The list is only built when empty. BuildList's second and third parameters are
				// the dwg and dxf switches, fed here from the saved include-DWG and include-DXF
				// settings.
				if(PubInfo.Count == 0) {
					BuildList(wSourceDir, wIncludeDwg, wIncludeDxf);
				}
				// Model layouts are unselected here, before the trial count, so they do not use up
				// the allowance.
				if(wLeaveOutModel) {
					foreach(PublishInfo pi in PubInfo) {
						foreach(LayoutInfo li in pi.LayoutInfos) {
							if(li.IsModel) {
								li.Publish = false;
							}
						}
					}
				}
				// Only selected layouts of drawings not yet skipped are counted. Starting from 0,
				// layouts one to five publish and move the counter to 5. The sixth shows
				// FormToWeb, is unselected, and marks its drawing skipped. Later ones are
				// unselected with no form. With -1 nothing changes.
				foreach (PublishInfo piTM in PubInfo)
				{
					foreach(LayoutInfo li in piTM.LayoutInfos)
					{
						if(li.Publish && !piTM.SkipDwg)
						{
							if (TTcounter == 5)
							{
								FormToWeb FTW = new FormToWeb();
								FTW.ShowDialog();
							}
							if (TTcounter > 4)
							{
								li.Publish = false;
								piTM.SkipDwg = true;
							}
							if (TTcounter > -1)
							{
								TTcounter++;
							}
						}
					}
				}
				// Saves this run's choices so a resumed run can restore them in the else branch.
				RunState.SaveSettings(wSourceDir, wDwfOutDir, wPdfOutDir, wPublishDwf, wPublishPdf, wIsScriptPublish, wLogFileDwf, wLogFilePdf, wTimeOut, wSkipUpToDate, savedFileDiaVal, savedEmbeddedFilesVal, savedHatchVal);
			} else {
				// Resume path. Script runs start fresh time-suffixed logs. Other runs keep
				// appending to the log files named in the saved state.
				RunState.RestoreSettings(ref wSourceDir, ref wDwfOutDir, ref wPdfOutDir, ref wPublishDwf, ref wPublishPdf, ref wIsScriptPublish, ref wLogFileDwf, ref wLogFilePdf, ref wTimeOut, ref wSkipUpToDate, ref savedFileDiaVal, ref savedEmbeddedFilesVal, ref savedHatchVal);
				if(wIsScriptPublish) {
					if(wPublishDwf) {
						wLogFileDwf = wDwfOutDir + bk.bl.aL();
						wReportDwf = new ReportLog(wLogFileDwf);
						wLogFileDwf = wReportDwf.getLogFileName();
					}
					if(wPublishPdf) {
						wLogFilePdf = wPdfOutDir + bk.bl.al();
						wReportPdf = new ReportLog(wLogFilePdf);
						wLogFilePdf = wReportPdf.getLogFileName();
					}
				} else {
					if(wPublishDwf) {
						wReportDwf = new ReportLog();
						wReportDwf.setLogFileName(wLogFileDwf);
					}
					if(wPublishPdf) {
						wReportPdf = new ReportLog();
						wReportPdf.setLogFileName(wLogFilePdf);
					}
				}
				RunState.RestoreDrawings(wIsScriptPublish);
			}
			try {
				// These variables are zeroed for the whole run and restored in finally, even on an
				// exception.
				Ap.SetSystemVariable(bk.bl.aj(), 0);
				Ap.SetSystemVariable(bk.bl.aK(), 0);
				Ap.SetSystemVariable(bk.bl.ak(), 0);
				PublishStatusDlg frmStatus = new PublishStatusDlg();
				// Modeless, so this loop keeps running while the user can press stop.
				Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(frmStatus);
				frmStatus.PopulateList(ref PubInfo, wTimeOut);
				// The helper watches the DWF folder when DWF is published, otherwise the PDF
				// folder.
				string wOutDir = wPublishDwf ? wDwfOutDir : wPdfOutDir;
				StartRegulator(RunState.StatePath(), wOutDir, wTimeOut);
				foreach(PublishInfo pi in PubInfo) {
					// Stopping deletes the state file, so the run cannot be resumed.
					if(frmStatus.Stop) {
						frmStatus.newFile();
						RunState.DeleteStateFile();
						break;
					}
					// Interactive runs stamp both times now. Resumed runs keep the times restored
					// with each entry.
					if(FileDia != 1) {
						pi.DwfPubTime = System.DateTime.Now.ToString();
						pi.PdfPubTime = System.DateTime.Now.ToString();
					}
					bool wToLog = false;
					// Entries already published in an earlier run are not published again, only
					// reported. Status is chosen with SkipDwg first, then Failed by CanRetry.
					// Skipped or failed entries show no output file.
					if(pi.Published) {
						string wStatus = bk.bl.aM();
						if(pi.SkipDwg) {
							wStatus = bk.bl.am();
						} else if(pi.Failed && pi.CanRetry) {
							wStatus = bk.bl.aN();
						} else if(pi.Failed && !pi.CanRetry) {
							wStatus = bk.bl.an();
						}
						if(wPublishPdf) {
							string wLogFile = wPdfOutDir + bk.bl.aE() + Path.GetFileNameWithoutExtension(pi.DwgName) + bk.bl.aO();
							if(pi.SkipDwg || pi.Failed) {
								wLogFile = bk.bl.F();
							}
							frmStatus.UpdateFileStatus(pi.Index, wStatus, wLogFile, false, pi.PdfPubTime);
							// In a script run the logs are new, so earlier successes are written
							// to them again.
							if(wIsScriptPublish && string.Equals(wStatus, bk.bl.aM())) {
								string logMsg = pi.DwgName + bk.bl.aC() + wStatus + bk.bl.ao() + pi.PdfPubTime;
								wReportPdf.Log(logMsg);
							}
						}
						if(wPublishDwf) {
							string wLogFile = wDwfOutDir + bk.bl.aE() + Path.GetFileNameWithoutExtension(pi.DwgName) + bk.bl.aP();
							if(pi.SkipDwg || pi.Failed) {
								wLogFile = bk.bl.F();
							}
							frmStatus.UpdateFileStatus(pi.Index, wStatus, wLogFile, true, pi.DwfPubTime);
							if(wIsScriptPublish && string.Equals(wStatus, bk.bl.aM())) {
								string logMsg = pi.DwgName + bk.bl.aC() + wStatus + bk.bl.ao() + pi.DwfPubTime;
								wReportDwf.Log(logMsg);
							}
						}
						frmStatus.newFile();
					} else if(pi.SkipDwg) {
						frmStatus.UpdateFileStatus(pi.Index, bk.bl.am(), bk.bl.F(), false, pi.DwfPubTime);
						frmStatus.newFile();
						RunState.Record(pi, System.DateTime.Now.ToString(), bk.bl.ap());
					} else {
						// In script runs, an unpublished entry is only reported when it cannot be
						// retried. In other runs, any failed entry is reported. Everything else is
						// attempted.
						wToLog = false;
						if(wIsScriptPublish) {
							wToLog = !pi.CanRetry;
						} else {
							wToLog = pi.Failed;
						}
						if(wToLog) {
							string wStatus = bk.bl.aM();
							if(pi.Failed && pi.CanRetry) {
								wStatus = bk.bl.aN();
							} else if(pi.Failed && !pi.CanRetry) {
								wStatus = bk.bl.an();
							}
							frmStatus.UpdateFileStatus(pi.Index, wStatus, bk.bl.F(), true, pi.DwfPubTime);
							frmStatus.newFile();
							RunState.Record(pi, System.DateTime.Now.ToString(), bk.bl.ap());
						} else {
							// The attempt is recorded before any work starts.
							RunState.Record(pi, System.DateTime.Now.ToString(), bk.bl.ap());
							// One opened document is shared by the DWF and PDF passes for a
							// drawing and closed once, without saving, after both or on a failure.
							Document docTM = null;
							try {
								string byFileName = Path.GetFileNameWithoutExtension(pi.DwgName);
								DsdEntryCollection wAllLayArr = new DsdEntryCollection();
								// Only selected layouts become sheets. A drawing with none
								// selected is still passed to ExternalPlot with an empty
								// collection.
								foreach(LayoutInfo li in pi.LayoutInfos) {
									if(li.Publish) {
										DsdEntry dsdEntry = new DsdEntry();
										dsdEntry.Layout = li.Layout;
										dsdEntry.DwgName = pi.DwgName;
										dsdEntry.Nps = bk.bl.aQ();
										dsdEntry.Title = li.Layout;
										wAllLayArr.Add(dsdEntry);
									}
								}
								if(wPublishDwf) {
									ExternalPlot(true, wDwfOutDir, byFileName, wAllLayArr, pi, wReportDwf, wSkipUpToDate, frmStatus, ref docTM);
								}
								if(wPublishPdf) {
									ExternalPlot(false, wPdfOutDir, byFileName, wAllLayArr, pi, wReportPdf, wSkipUpToDate, frmStatus, ref docTM);
								}
								if(docTM != null) {
									docTM.CloseAndDiscard();
									docTM = null;
								}
								// Marked Published before the state is recorded; Failed keeps
								// what either ExternalPlot pass set.
								pi.Published = true;
								RunState.Record(pi, System.DateTime.Now.ToString(), bk.bl.aN());
							} catch {
								if(docTM != null) {
									docTM.CloseAndDiscard();
								}
								pi.Failed = true;
							}
							frmStatus.newFile();
						}
					}
				}
				// This second pass counts the failures that can be retried for the dialog, and
				// logs every skipped or failed entry to each active log. A stop ends it early, and
				// the finally block still runs.
				int failCount = 0;
				foreach(PublishInfo pi in PubInfo) {
					if(frmStatus.Stop) {
						return;
					}
					if(pi.Failed && pi.CanRetry) {
						failCount++;
					}
					string wStatus = bk.bl.F();
					if(pi.SkipDwg) {
						wStatus = bk.bl.am();
					} else if(pi.Failed) {
						wStatus = bk.bl.aN();
					}
					if(wPublishPdf) {
						if(pi.SkipDwg || pi.Failed) {
							string logMsg = pi.DwgName + bk.bl.aC() + wStatus + bk.bl.ao() + pi.PdfPubTime;
							wReportPdf.Log(logMsg);
						}
					}
					if(wPublishDwf) {
						if(pi.SkipDwg || pi.Failed) {
							string logMsg = pi.DwgName + bk.bl.aC() + wStatus + bk.bl.ao() + pi.DwfPubTime;
							wReportDwf.Log(logMsg);
						}
					}
				}
				frmStatus.PublishOver(failCount);
			} catch(System.Exception ex) {
				Ap.ShowAlertDialog(bk.bl.aq() + ex.Message);
			} finally {
				// The state-path variable is cleared and the FileDia variable set to 0, so the
				// next plain invocation takes the dialog path. The run state is written into the
				// output folder before the state file is deleted.
				Ap.SetSystemVariable(bk.bl.aj(), savedFileDiaVal);
				Ap.SetSystemVariable(bk.bl.aK(), savedEmbeddedFilesVal);
				Ap.SetSystemVariable(bk.bl.ak(), savedHatchVal);
				Ap.SetSystemVariable(bk.bl.ai(), bk.bl.F());
				Ap.SetSystemVariable(bk.bl.aJ(), 0);
				string outPath = wPublishDwf ? wDwfOutDir : wPdfOutDir;
				RunState.WriteTo(outPath + bk.bl.aR());
				RunState.ClearTimeOut();
				RunState.DeleteStateFile();
			}
		}
		
		
		/// <summary>
		/// Publishes one drawing's sheets to one format. It shares the opened document with the
		/// caller through docTM, so the second format reuses it. On failure it sets pi.Failed and
		/// shows a failed status instead of throwing.
		/// </summary>
		private static void ExternalPlot(bool isDWF, string outputDir, string byFileName, DsdEntryCollection entries,
		                                 PublishInfo pi, ReportLog report, bool skipUpToDate, PublishStatusDlg statDlg, ref Document docTM) {
			string outExt = isDWF ? bk.bl.aS() : bk.bl.ar();
			string outputFile = outputDir + bk.bl.aE() + byFileName + bk.bl.ac() + outExt;
			// The up-to-date check needs the output to be strictly newer than the source. An
			// output written at 10:05 for a drawing saved at 10:00 is reused without opening the
			// drawing. Equal times publish again.
			if(skipUpToDate && File.Exists(outputFile)) {
				DateTime lastWriteTmOUT = File.GetLastWriteTime(outputFile);
				DateTime lastWriteTmSRC = File.GetLastWriteTime(pi.DwgName);
				if(lastWriteTmOUT > lastWriteTmSRC) {
					if(isDWF) {
						pi.DwfPubTime = lastWriteTmOUT.ToString();
					} else {
						pi.PdfPubTime = lastWriteTmOUT.ToString();
					}
					statDlg.UpdateFileStatus(pi.Index, bk.bl.aM(), outputFile, isDWF, lastWriteTmOUT.ToString());
					string publishLogMsg = pi.DwgName + bk.bl.@as() + outputFile + bk.bl.aC() + lastWriteTmOUT.ToString();
					report.Log(publishLogMsg);
					return;
				}
			}
			// Before the first open, a copy marked Failed is recorded. If the open or publish
			// aborts the session, the saved state already shows a failed attempt.
			if(docTM == null) {
				PublishInfo failInfo = pi.Copy();
				failInfo.Failed = true;
				// Not all failed yet, but most likely it will, also this action is done to mark the attempt.
				RunState.Record(failInfo, System.DateTime.Now.ToString(), bk.bl.aN());
				docTM = Ap.DocumentManager.Open(pi.DwgName);
			}
			DsdData dsdInfo = new DsdData();
			dsdInfo.SetDsdEntryCollection(entries);
			dsdInfo.ProjectPath = outputDir + bk.bl.aE();
			dsdInfo.LogFilePath = outputDir + bk.bl.aT() + outExt + bk.bl.at();
			dsdInfo.NoOfCopies = 1;
			dsdInfo.SheetType = isDWF ? SheetType.MultiDwf : SheetType.MultiPdf;
			dsdInfo.DestinationName = outputFile;
			dsdInfo.SheetSetName = bk.bl.aU();
			string dsdFile = outputDir + bk.bl.au();
			// Any previous sheet-set file is removed before writing, then read back into a new
			// DsdData, which is the one published.
			File.Delete(dsdFile);
			dsdInfo.PromptForDwfName = false;
			dsdInfo.WriteDsd(dsdFile);
			try {
				DsdData dsdInfoNew = new DsdData();
				dsdInfoNew.ReadDsd(dsdFile);
				// The old output is deleted first, so a failed publish leaves no stale file.
				File.Delete(outputFile);
				Publisher pubTM = Ap.Publisher;
				PlotConfig dwgPC = null;
				if(isDWF) {
					dwgPC = PlotConfigManager.SetCurrentConfig(bk.bl.aV());
				} else {
					dwgPC = PlotConfigManager.SetCurrentConfig(bk.bl.av());
				}
				try {
					pubTM.PublishExecute(dsdInfoNew, dwgPC);
					dwgPC.Dispose();
					// After a stop the output may exist, but no time, status or log entry is
					// written and the sheet-set file is kept.
					if(statDlg.Stop) {
						return;
					}
					string publishTm = System.DateTime.Now.ToString();
					if(isDWF) {
						pi.DwfPubTime = publishTm;
					} else {
						pi.PdfPubTime = publishTm;
					}
					statDlg.UpdateFileStatus(pi.Index, bk.bl.aM(), outputFile, isDWF, publishTm);
					string publishLogMsgs = pi.DwgName + bk.bl.@as() + outputFile + bk.bl.aC() + publishTm;
					report.Log(publishLogMsgs);
					File.Delete(dsdFile);
				} catch {
					statDlg.UpdateFileStatus(pi.Index, bk.bl.aN(), bk.bl.F(), isDWF, System.DateTime.Now.ToString());
					pi.Failed = true;
				}
			} catch {
				statDlg.UpdateFileStatus(pi.Index, bk.bl.aN(), bk.bl.F(), isDWF, System.DateTime.Now.ToString());
				pi.Failed = true;
			}
		}
		
		#region Retry Functionality
		/// <summary>
		/// Clears Published on entries that can be retried, so the next run attempts them again. It
		/// saves state with the new timeout, then sets the state path and the FileDia variable to 1
		/// so the queued command takes the restore path. Exceptions are swallowed.
		/// </summary>
		public static void RetryFailedDrawings(string timeout) {
			try {
				foreach(PublishInfo pi in PubInfo) {
					if(pi.Failed && pi.CanRetry) {
						pi.Published = false;
					}
				}
				RunState.SetTimeOut(timeout);
				RunState.SaveForRetry();
				Ap.SetSystemVariable(bk.bl.ai(), RunState.StatePath());
				Ap.SetSystemVariable(bk.bl.aJ(), 1);
				Ap.DocumentManager.MdiActiveDocument.SendStringToExecute(bk.bl.aW(), true, false, false);
			} catch {
			}
		}
		#endregion
		
		/// <summary>
		/// Appends lines to one log file. It opens and closes the file on each Log call, so nothing
		/// stays open between calls.
		/// </summary>
		public class ReportLog
		{
			private string LogFileName;
			
			/// <summary>
			/// Leaves the name null. setLogFileName must be called before Log.
			/// </summary>
			public ReportLog() {
			}
			
			/// <summary>
			/// Adds day, hour, minute and second, unpadded, to pathName with a separator before
			/// each. On day 7 at 14:05:09 the parts are 7, 14, 5 and 9. The file is created empty
			/// straight away. Two logs made from the same path in the same second share one file.
			/// </summary>
			public ReportLog(string pathName) {
				string day = System.DateTime.Now.Day.ToString();
				string hour = System.DateTime.Now.Hour.ToString();
				string minute = System.DateTime.Now.Minute.ToString();
				string second = System.DateTime.Now.Second.ToString();
				LogFileName = pathName + bk.bl.bK() + day + bk.bl.bK() + hour + bk.bl.bK() + minute + bk.bl.bK() + second + bk.bl.at();
				StreamWriter SW = new StreamWriter(LogFileName, true);
				SW.Flush();
				SW.Close();
			}
			
			public string getLogFileName() {
				return LogFileName;
			}
			
			public void setLogFileName(string fileName) {
				LogFileName = fileName;
			}
			
			public void Log(string logMsg) {
				StreamWriter SW = new StreamWriter(LogFileName, true);
				SW.WriteLine(logMsg);
				SW.Flush();
				SW.Close();
			}
		}
	}
}
