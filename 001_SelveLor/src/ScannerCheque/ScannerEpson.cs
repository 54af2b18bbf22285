/*
 * Drives a cheque and card scanner through the driver's CApp object for a Windows Forms host.
 * Construction wipes and recreates a scan-result folder, opens the device (retrying while the user
 * clicks OK), registers five driver callbacks and copies the driver's current parameters into a
 * StructByStep configuration. StartScan begins a cheque or card scan, and the driver then reports
 * through the callbacks: image callbacks write front/back image files, and the MICR callback
 * writes a text file whose path goes to the host delegate. Both kinds of file are named by
 * transaction number. ConfigScan edits the configuration in a dialog and pushes four parameter
 * groups back to the driver. All message boxes go through helpers that switch to the form's thread
 * when needed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ScannerCheque
{
    using com.epson.bank.driver;

    /// <summary>
    /// One instance owns one driver session. The constructor must finish before StartScan,
    /// ConfigScan or the callbacks can work, because they read the driver object and the
    /// configuration that the constructor creates.
    /// </summary>
    public class ScannerEpson
    {
        /// <summary>
        /// Owner window for the configuration dialog and target of Invoke when a message box is
        /// requested from a thread other than the form's.
        /// </summary>
        private Form form;
        /// <summary>
        /// Host delegate called once per MICR callback with the saved MICR file path, or an empty
        /// string when reading or saving failed. Its bool result is not read.
        /// </summary>
        private Func<string, bool> FillChequeReaderData;
        /// <summary>
        /// Absolute path of the scan-result folder under the current working directory. It is set
        /// once in the constructor, and every image and MICR file is written into it.
        /// </summary>
        public string MainPath { get; }

        /// <summary>
        /// Driver session object. Every public and callback method returns early when it is null,
        /// so a failed construction leaves those methods inert instead of throwing.
        /// </summary>
        private CApp m_objDriverControl = null;
        /// <summary>
        /// Configuration held as dialog-style indices (radio and combo positions) plus flags. The
        /// callbacks read it to decide which images to fetch, and StartScan reads it to choose
        /// cheque or card scanning.
        /// </summary>
        private StructByStep m_objConfigData = null;

        /// <summary>
        /// Delegate types exist so the Impl methods can pass themselves to form.Invoke and rerun on
        /// the UI thread.
        /// </summary>
        delegate DialogResult ShowMessageType(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        private ShowMessageType ShowMessage = null;
        delegate void ShowErrorMessageType(ErrorCode errResult);
        private ShowErrorMessageType ShowErrorMessage = null;
        /// <summary>
        /// Set only when CancelScan's driver call fails. It changes the text shown for
        /// ERR_WITHOUT_CB and is cleared only when that message is shown, so it stays set through
        /// any other error code.
        /// </summary>
        private bool m_bScanCancelError = false;

        /// <summary>
        /// Light-source modes 0 and 1 both write into the two "Image2" fields, while mode 2 fills
        /// the four "Image4" fields, one per side and light source.
        /// </summary>
        private System.Drawing.Bitmap m_Image2Front = null;
        private System.Drawing.Bitmap m_Image2Back = null;
        private System.Drawing.Bitmap m_Image4RGBFront = null;
        private System.Drawing.Bitmap m_Image4RGBBack = null;
        private System.Drawing.Bitmap m_Image4IrFront = null;
        private System.Drawing.Bitmap m_Image4IrBack = null;

        /// <summary>
        /// The order matters: the form and host delegate are stored first, then the folder is
        /// prepared, then the message delegates and driver objects are created, and only then is
        /// the device opened.
        /// </summary>
        public ScannerEpson(Form form, Func<string, bool> FillChequeReaderData)
        {
            try
            {
                this.form = form;
                this.FillChequeReaderData = FillChequeReaderData;

                // The folder is prepared before the driver starts, so a failure here is reported
                // by the outer catch and the driver is never created.
                MainPath = PrepareFolder();

                /******************************/
                /* Initialize the application */
                /******************************/
                /* Setup delegate */
                try
                {
                    // The delegates must exist before InitializeDriver runs, because its retry and
                    // error dialogs go through ShowMessage; a null delegate here would throw
                    // instead of showing the prompt.
                    ShowMessage = new ShowMessageType(ShowMessageImpl);
                    ShowErrorMessage = new ShowErrorMessageType(ShowErrorMessageImpl);

                    m_objDriverControl = new CApp();
                    // Created before InitializeDriver because that method writes
                    // bIsScanningCardIR1PassSupported into this object after opening the device.
                    m_objConfigData = new StructByStep();
                    /********************************************/
                    /* Initialize the driver and get current to driver */
                    /********************************************/
                    /* Initialize the driver */
                    if (!InitializeDriver())
                    {
                        // Reached when the user cancels the open retry or the endorsement file
                        // fails to load. Application.Exit asks the application's message loops to
                        // close, but the constructor still returns normally, leaving the caller
                        // with an instance whose callbacks may not be registered.
                        Application.Exit(); return;
                    }
                    /* Update configuration data */
                    InitializeConfigData();
                    // InitializeConfigData must follow a successful InitializeDriver, because it
                    // reads the parameters of the opened device without checking the driver
                    // reference itself.
                    LoadResourceString();
                    UpdateControls();
                }
                catch (Exception E)
                {
                    // Exceptions from driver setup are shown to the user. Exceptions thrown before
                    // this try block, for example by PrepareFolder, are shown by the outer catch.
                    ShowMessage(E.Message, "Fail to Load Module", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Any exception from driver creation, device opening or parameter reading
                    // lands here. It is shown as a module-load failure and then handled the same
                    // way as a refused open.
                    Application.Exit(); return;
                }
            }
            catch (Exception E)
            {
                // Only exceptions from the field assignments or PrepareFolder reach this handler.
                // The rethrow means the caller gets no instance at all.
                MessageBox.Show(E.Message, "Fail to Create Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Registered as the driver's process-error callback. Each error code gets its own
        /// handling: some show a message, some wait for the device, and most clear the driver's
        /// error state with CancelError once the user has acknowledged the message.
        /// </summary>
        private void CallbackProcProcessError(ErrorCode errResult)
        {
            // Every exception inside the callback is swallowed by the empty catch at the end, so a
            // failure here never propagates back into the driver's calling code.
            try
            {
                // Debug.Assert only fires in debug builds; the following null check is what
                // protects release builds.
                Debug.Assert(m_objDriverControl != null);
                if (m_objDriverControl == null)
                {
                    return;
                }

                // Status flags are reused across loop passes and refilled by reference from
                // GetDeviceStatus on each pass.
                ASB asbStatus = new ASB();
                switch (errResult)
                {
                    case ErrorCode.ERR_COVER_OPEN:
                        // The user is shown the message at least once, then the status is polled.
                        // The loop repeats for as long as the ASB_SENSOR_0 bit is still set, so
                        // the user is asked again after each OK until that bit clears, and only
                        // then is the error cancelled.
                        do
                        {
                            ShowMessage("Cover is open.\r\nClose the cover and then click OK.", "Cover Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_objDriverControl.GetDeviceStatus(ref asbStatus);
                        } while ((asbStatus & ASB.ASB_SENSOR_0) == ASB.ASB_SENSOR_0);
                        m_objDriverControl.CancelError();
                        break;
                    case ErrorCode.ERR_PAPER_JAM:
                        // Scanning-media index 0 maps to BI_SCN_CHECK in
                        // ConvertConfigDataToScanParam, so the polling branch applies to cheques.
                        // Cards get a single message and an immediate CancelError.
                        if (m_objConfigData.nRadio_ScanningMedia == 0)
                        {
                            // The loop exits only when JAMCHECK, JAMCHECK_CODE and SENSOR_2 are
                            // all set. For example, a status with both jam bits but without
                            // SENSOR_2 makes the condition true, so the message is shown again.
                            do
                            {
                                ShowMessage("Paper jam occurred.\r\nRemove jammed paper and then click OK.", "Paper Jam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                m_objDriverControl.GetDeviceStatus(ref asbStatus);
                            } while (!(((asbStatus & ASB.ASB_JAMCHECK) == ASB.ASB_JAMCHECK) &&
                                       ((asbStatus & ASB.ASB_JAMCHECK_CODE) == ASB.ASB_JAMCHECK_CODE)) ||
                                      !((asbStatus & ASB.ASB_SENSOR_2) == ASB.ASB_SENSOR_2));
                            m_objDriverControl.CancelError();
                        }
                        else
                        {
                            ShowMessage("Paper jam occurred.\r\nRemove jammed paper and then click OK.", "Paper Jam Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_objDriverControl.CancelError();
                        }
                        break;
                    // Access errors take the same route as the default case: the message is shown
                    // through ShowErrorMessage, then the error is cancelled.
                    case ErrorCode.ERR_ACCESS:
                        ShowErrorMessage(errResult);
                        m_objDriverControl.CancelError();
                        break;
                    // Missing or bad MICR data produces neither a message nor a CancelError here.
                    // For MICR results, a failing GetMicr in CallbackProcMicr makes SaveMicrData
                    // return an empty path.
                    case ErrorCode.ERR_MICR_NODATA:
                    case ErrorCode.ERR_MICR_BADDATA:
                        break;
                    default:
                        ShowErrorMessage(errResult);
                        m_objDriverControl.CancelError();
                        break;
                }
            }
            catch { }
        }

        private void DisplayImageDataImpl()
        {
        }

        /// <summary>
        /// Ends the device session and reports a failed ExitDevice with a message box.
        /// TerminateDriver does the same work but returns the code instead of showing it.
        /// </summary>
        public void Exit()
        {
            /**********************************/
            /* Terminate the driver and Close */
            /**********************************/
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return;
            }

            ErrorCode errResult = m_objDriverControl.ExitDevice();
            if (errResult != ErrorCode.SUCCESS)
            {
                ShowErrorMessage(errResult);
            }
        }

        /// <summary>
        /// Registered as the driver's image callback. It reads the driver's current scan parameters
        /// and, depending on the configured light source, fetches two or four images. Each fetch
        /// goes through UpdateImageData, which also writes an image file. Exceptions are swallowed
        /// by the trailing catch.
        /// </summary>
        private void CallbackProcImage()
        {
            try
            {
                Debug.Assert(m_objDriverControl != null);
                if (m_objDriverControl == null)
                {
                    /// Do not process any more. ////////////////////////////////////////
                    return;
                }
                /********************/
                /* Get Output Image */
                /********************/
                bool bOutPutFile = m_objConfigData.bCheck_Scan_SaveFile;

                // Resolution and colour depth come from the driver's parameters rather than from
                // the configuration, so the image requests match what the driver was actually set
                // to.
                CScanParam objScanParam = new CScanParam();
                m_objDriverControl.GetScanParam(ref objScanParam);
                // Mode 0 fetches the visible front and back at the RGB depth. Mode 1 fetches
                // infrared images at the IR depth into the same two fields. Mode 2 fetches all
                // four combinations, so one document produces four files.
                if (m_objConfigData.nRadio_LightSourceToScan == 0)
                {
                    UpdateImageData(ScanSide.SCAN_SIDE_FRONT,
                                   ImageType.SCIMG_VISIBLE,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetRGBColorDepth(),
                                   ref m_Image2Front, bOutPutFile);
                    UpdateImageData(ScanSide.SCAN_SIDE_BACK,
                                   ImageType.SCIMG_VISIBLE,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetRGBColorDepth(),
                                   ref m_Image2Back, bOutPutFile);
                }
                else if (m_objConfigData.nRadio_LightSourceToScan == 1)
                {
                    UpdateImageData(ScanSide.SCAN_SIDE_FRONT,
                                   ImageType.SCIMG_INFRARED,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetIRColorDepth(),
                                   ref m_Image2Front, bOutPutFile);
                    UpdateImageData(ScanSide.SCAN_SIDE_BACK,
                                   ImageType.SCIMG_INFRARED,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetIRColorDepth(),
                                   ref m_Image2Back, bOutPutFile);
                }
                else if (m_objConfigData.nRadio_LightSourceToScan == 2)
                {
                    UpdateImageData(ScanSide.SCAN_SIDE_FRONT,
                                   ImageType.SCIMG_VISIBLE,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetRGBColorDepth(),
                                   ref m_Image4RGBFront, bOutPutFile);
                    UpdateImageData(ScanSide.SCAN_SIDE_BACK,
                                   ImageType.SCIMG_VISIBLE,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetRGBColorDepth(),
                                   ref m_Image4RGBBack, bOutPutFile);
                    UpdateImageData(ScanSide.SCAN_SIDE_FRONT,
                                   ImageType.SCIMG_INFRARED,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetIRColorDepth(),
                                   ref m_Image4IrFront, bOutPutFile);
                    UpdateImageData(ScanSide.SCAN_SIDE_BACK,
                                   ImageType.SCIMG_INFRARED,
                                   objScanParam.GetResolution(),
                                   objScanParam.GetIRColorDepth(),
                                   ref m_Image4IrBack, bOutPutFile);
                }
                else
                {
                    // Any light-source index other than 0–2 fetches no images; in debug builds the
                    // assertion reports it.
                    Debug.Assert(false);
                }
            }
            catch { }
        }

        /// <summary>
        /// Registered as the driver's MICR callback. It reads the MICR result and passes it with
        /// its error code to SaveMicrData, then hands the resulting path to the host delegate.
        /// Unlike the image and error callbacks, it has no catch of its own.
        /// </summary>
        private void CallbackProcMicr()
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                /// Do not process any more. //////////////////////////////////////////
                return;
            }
            /**********************/
            /* Get MICR parameter */
            /**********************/
            CMicrResult objMicrResult = new CMicrResult();
            // The error code is not shown to the user here; SaveMicrData turns any non-success
            // code into an empty path for the host.
            ErrorCode errResult = m_objDriverControl.GetMicr(ref objMicrResult);
            /*************************/
            /* Save the MICR Strings */
            /*************************/
            FillChequeReaderData(SaveMicrData(errResult, objMicrResult));
        }

        delegate void DisplayImageDataType();
        delegate void DisplayMicrTextType(ErrorCode errResult, CMicrResult objMicrResult);
        private void DisplayMicrTextImpl(ErrorCode errResult, CMicrResult cMicrResult)
        {
            return;
        }

        /// <summary>
        /// Physical-endorsement callback. It forwards the driver-supplied transaction number to
        /// PhysicalEndorseFunction and shows any failure, without calling CancelError afterwards.
        /// </summary>
        private void CallbackProcPhysicalEndorse(uint unTransactionNumber)
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return;
            }
            /**************************/
            /* Update Endorsement RTC */
            /**************************/
            ErrorCode errResult = m_objDriverControl.PhysicalEndorseFunction(unTransactionNumber);
            /***************/
            /* Check error */
            /***************/
            if (errResult != ErrorCode.SUCCESS)
            {
                ShowErrorMessage(errResult);
            }
        }

        /// <summary>
        /// Electronic-endorsement callback. It works the same way as the physical one but calls
        /// ElectronicEndorseFunction.
        /// </summary>
        private void CallbackProcElectronicEndorse(uint unTransactionNumber)
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return;
            }
            ErrorCode errResult = ErrorCode.SUCCESS;
            errResult = m_objDriverControl.ElectronicEndorseFunction(unTransactionNumber);
            /***************/
            /* Check error */
            /***************/
            if (errResult != ErrorCode.SUCCESS)
            {
                ShowErrorMessage(errResult);
            }
        }

        /// <summary>
        /// Shows the configuration dialog as a modal child of the host form. Only on OK is the
        /// edited configuration taken back and converted into scan, MICR, endorse and option
        /// parameter objects, each sent to the driver. Cancel leaves both the configuration and the
        /// driver untouched.
        /// </summary>
        public void ConfigScan()
        {
            ConfigureForm Dialog = new ConfigureForm();
            Dialog.SetConfigData(m_objConfigData);
            /***********************/
            /* Open dialog dialog */
            /**********************/
            if (Dialog.ShowDialog(form) == DialogResult.OK)
            {
                // The configuration is passed by reference, so the dialog may replace the object.
                // Every later conversion and every callback then reads the new object.
                Dialog.GetConfigData(ref m_objConfigData);
                /***************************************/
                /* Update scanner parameters to driver */
                /***************************************/
                CScanParam objScanParam = new CScanParam();
                // Each parameter object starts fresh, and any field a converter leaves untouched
                // for an unknown index keeps the value of a new object, not the driver's previous
                // value.
                ConvertConfigDataToScanParam(m_objConfigData, ref objScanParam);
                if (m_objDriverControl != null)
                {
                    m_objDriverControl.SetScanParam(objScanParam);
                }
                /*****************************/
                /* Update MICR parameters to MICR driver */
                /****************************/
                CMicrParam objMicrParam = new CMicrParam();
                ConvertConfigDataToMicrParam(m_objConfigData, ref objMicrParam);
                if (m_objDriverControl != null)
                {
                    m_objDriverControl.SetMicrParam(objMicrParam);
                }
                /*****************************/
                /* Update Endorse parameters to driver */
                /****************************/
                CEndorseParam objEndorseParam = new CEndorseParam();
                ConvertConfigDataToEndorseParam(m_objConfigData, ref objEndorseParam);
                if (m_objDriverControl != null)
                {
                    m_objDriverControl.SetEndorseParam(objEndorseParam);
                }
                /***************************************/
                /* Update option parameters to driver */
                /***************************************/
                COptionParam objOptionParam = new COptionParam();
                ConvertConfigDataToOptionParam(m_objConfigData, ref objOptionParam);
                if (m_objDriverControl != null)
                {
                    m_objDriverControl.SetOptionParam(objOptionParam);
                }
                // A no-op hook; nothing else changes after the driver is updated.
                UpdateControls();
            }
        }

        /// <summary>
        /// Asks the driver to stop a running scan. On failure, the flag is set before the message
        /// so that an ERR_WITHOUT_CB code is shown as "scanner is not in operation". The error is
        /// then cancelled.
        /// </summary>
        public void CancelScan()
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return;
            }

            ErrorCode errResult = m_objDriverControl.CancelScan();
            if (errResult != ErrorCode.SUCCESS)
            {
                m_bScanCancelError = true;
                ShowErrorMessage(errResult);
                m_objDriverControl.CancelError();
            }
        }

        /// <summary>
        /// Starts a scan of the given number of documents. Index 0 calls ScanCheck and index 1
        /// calls ScanCard; any other index starts nothing. On success this method just returns, and
        /// results arrive later through the registered callbacks.
        /// </summary>
        public void StartScan(int NumOfDocument)
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return;
            }

            // Convert.ToByte throws OverflowException for values outside 0–255, so for example 300
            // documents fails here before any scan starts, and the exception goes to the caller.
            m_objDriverControl.m_objProperty.SetNumberOfDocuments(Convert.ToByte(NumOfDocument));
            if (m_objConfigData.nRadio_ScanningMedia == 0)
            {
                ErrorCode errResult = m_objDriverControl.ScanCheck();
                if (errResult != ErrorCode.SUCCESS)
                {
                    ShowErrorMessage(errResult);
                    m_objDriverControl.CancelError();
                }
                else { }
            }
            else if (m_objConfigData.nRadio_ScanningMedia == 1)
            {
                ErrorCode errResult = m_objDriverControl.ScanCard();
                if (errResult != ErrorCode.SUCCESS)
                {
                    ShowErrorMessage(errResult);
                    m_objDriverControl.CancelError();
                }
                else { }
            }
        }

        /// <summary>
        /// Opens the device and returns false if the session cannot be used. Opening is retried for
        /// as long as the user clicks OK. The endorsement file must then load, after which the
        /// callbacks are registered and IR 1-pass support is recorded. The constructor treats false
        /// as a reason to exit the application.
        /// </summary>
        private bool InitializeDriver()
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return false;
            }

            /* Initialize the driver */
            ErrorCode errResult = ErrorCode.SUCCESS;
            DialogResult dlgRet = DialogResult.None;
            String strText = null;
            errResult = m_objDriverControl.InitDevice();
            // There is no retry limit; each pass waits for the user. For example, ERR_NO_PRINTER
            // shows the generic connection text with the caption "ERR_NO_PRINTER (-30)", and OK
            // calls InitDevice again.
            while (errResult != ErrorCode.SUCCESS)
            {
                // A missing driver module gets its own wording; every other failure uses
                // GetErrorString's name-and-code text as the dialog caption.
                if (errResult == ErrorCode.ERR_DLL_NOT_FOUND)
                {
                    dlgRet = ShowMessage("Failed to load a module.\r\nPlease make sure the driver is installed.", "Fail to Load Module", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                else
                {
                    strText = GetErrorString(errResult);
                    dlgRet = ShowMessage("Cannot communicate with the scanner.\r\nMake sure the scanner is connected and is powered on.", strText, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                if (dlgRet == DialogResult.OK)
                {
                    errResult = m_objDriverControl.InitDevice();
                }
                else
                {
                    return false;
                }
            }
            /* Load endorsement bmp file */
            errResult = m_objDriverControl.LoadEndorseFile();
            // Three file-related codes get specific texts about files beside the executable. Any
            // other failure goes to the generic error messages. Every failure returns false before
            // any callback is registered.
            switch (errResult)
            {
                case ErrorCode.ERR_NOT_FOUND:/* -220 */

                    ShowMessage("Failed to open ini file. \r\nPlease put it in the same folder the executable file is located.", "ERR_NOT_FOUND (-220)", MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                case ErrorCode.ERR_IMAGE_FILEOPEN:      /* -230 */
                    ShowMessage("Failed to open bmp file. \r\nPlease put it in the same folder the executable file is located.", "ERR_IMAGE_FILEOPEN(-230)", MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                case ErrorCode.ERR_IMAGE_FILEREAD:      /* -290 */
                    ShowMessage("Failed to open bmp file. \r\nPlease put it in the same folder the executable file is located.", "ERR_IMAGE_FILEREAD(-290)", MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                default:
                    if (errResult != ErrorCode.SUCCESS)
                    {
                        ShowErrorMessage(errResult); 
                        return false;
                    }
                    break;
            }
            /* Set Callback Function after Load IR endorsement BMP. */
            m_objDriverControl.SetProcessErrorCallback(this.CallbackProcProcessError);
            m_objDriverControl.SetImageCallback(this.CallbackProcImage);
            m_objDriverControl.SetMicrCallback(this.CallbackProcMicr);
            m_objDriverControl.SetPhysicalEndorseCallback(this.CallbackProcPhysicalEndorse);
            m_objDriverControl.SetElectronicEndorseCallback(this.CallbackProcElectronicEndorse);
            /* 1-pass scan mode for IR card */
            m_objConfigData.bIsScanningCardIR1PassSupported = m_objDriverControl.IsScanningCardIR1PassSupported();

            return true;
        }

        /// <summary>
        /// Closes the device without showing anything and returns the driver's code. ERR_NO_MEMORY
        /// is returned as a marker when no driver object exists, so a caller cannot tell that case
        /// from a real memory error.
        /// </summary>
        public ErrorCode TerminateDriver()
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return ErrorCode.ERR_NO_MEMORY;
            }

            ErrorCode errResult = m_objDriverControl.ExitDevice();
            if (errResult != ErrorCode.SUCCESS)
            {
                return errResult;
            }

            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// When called off the form's thread, Invoke runs the same delegate synchronously on the UI
        /// thread, where InvokeRequired is false, so the box is shown there. The calling thread
        /// waits until the user closes the box, and the boxed DialogResult is unboxed for it.
        /// </summary>
        private DialogResult ShowMessageImpl(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (form.InvokeRequired)
            {
                return (DialogResult)form.Invoke(ShowMessage, text, caption, buttons, icon);
            }
            else
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
        }

        /// <summary>
        /// Uses the same thread switch as ShowMessageImpl but returns nothing. Each known code
        /// shows a fixed text with a caption of the code's name and number, always with an OK
        /// button and a warning icon.
        /// </summary>
        private void ShowErrorMessageImpl(ErrorCode errResult)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(ShowErrorMessage, errResult);
            }
            else
            {
                switch (errResult)
                {
                    case ErrorCode.ERR_TYPE:    /* -10 */
                        MessageBox.Show("Undefined parameter.", "ERR_TYPE (-10)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_OPENED:  /* -20 */
                        MessageBox.Show("The port is already used by the other application.\r\n Close the application.", "ERR_OPENED (-20)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NO_PRINTER:  /* -30 */
                        MessageBox.Show("Device is powered off or is not connected..\r\n Check the device status.", "ERR_NO_PRINTER (-30)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NO_TARGET:   /* -40 */
                        MessageBox.Show("The installed USB driver is not supported.\r\nInstall the correct driver.", "ERR_NO_TARGET(-40)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NO_MEMORY:   /* -50 */
                        MessageBox.Show("Insufficient memory.\r\n Close other applications or add more memory.", "ERR_NO_MEMORY (-50)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_HANDLE:      /* -60 */
                        MessageBox.Show("The handle parameter is incorrect.\r\n Ensure the handle parameter is the return value of BiOpenMonPrinter.", "ERR_HANDLE (-60)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_TIMEOUT:     /* -70 */
                        MessageBox.Show("API is not finished correctly.\r\n Check the device status.", "ERR_TIMEOUT (-70)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_ACCESS:      /* -80 */
                        MessageBox.Show("Accessing device is not possible.\r\n The device is used by another application.\r\nClose other applications and try again.", "ERR_ACCESS (-80)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PARAM:       /* -90 */
                        MessageBox.Show("Incorrect parameter.", "ERR_PARAM (-90)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NOT_SUPPORT: /* -100 */
                        MessageBox.Show("This API is not available.\r\n Ensure BiESCNEnable is called.", "ERR_NOT_SUPPORT (-100)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_OFFLINE:     /* -110 */
                        MessageBox.Show("The device is offline.\r\n Check the device status and try again.", "ERR_OFFLINE (-110)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NOT_EPSON:   /* -120 */
                        MessageBox.Show("The device is not EPSON product.", "ERR_NOT_EPSON (-120)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_WITHOUT_CB:  /* -130 */
                        // The same code means two things depending on context: after a failed
                        // CancelScan it means no scan was running, and otherwise it means a
                        // callback is missing. The flag is cleared once it has been used.
                        if (m_bScanCancelError)
                        {
                            MessageBox.Show("The scanner is not in operation.\r\n Call it while the scanner is scanning.", "ERR_WITHOUT_CB (-130)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            m_bScanCancelError = false;
                        }
                        else
                        {
                            MessageBox.Show("The callback is not registered.", "ERR_WITHOUT_CB (-130)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    case ErrorCode.ERR_BUFFER_OVER_FLOW:    /* -140 */
                        MessageBox.Show("Insufficient memory.", "ERR_BUFFER_OVER_FLOW (-140)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_REGISTRY:    /* -150 */
                        MessageBox.Show("Incorrect registry information.. \r\nReinstall the driver.", "ERR_REGISTRY (-150)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PAPERINSERT_TIMEOUT: /* -300 */
                        MessageBox.Show("Paper insertion timeout.\r\nInsert the paper and try again.", "ERR_PAPERINSERT_TIMEOUT (-300)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_FUNCTION:       /* -310 */
                        MessageBox.Show("Another API is running.\r\n Retry after it completed.", "ERR_EXEC_FUNCTION (-310) ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_MICR:   /* -320 */
                        MessageBox.Show("Cannot execute because MICR reading is in progress.\r\nTry again when it is completed.", "ERR_EXEC_MICR (-320)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_SCAN:   /* -330 */
                        MessageBox.Show("Cannot execute because scanning is in progress.\r\nTry again when it is completed.", "ERR_EXEC_SCAN (-330)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_RESET:   /* -400 */
                        MessageBox.Show("The device is being reset.\r\n Try again after the reset is completed.", "ERR_RESET(-400)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_ABORT:   /* -430 */
                        MessageBox.Show("Reading operation is canceled.", "ERR_ABORT (-430)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_MICR:    /* -440 */
                        MessageBox.Show("MICR reading failed.", "ERR_MICR (-440)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_SCAN:    /* -450 */
                        MessageBox.Show("Image scanning failed.", "ERR_SCAN (-450)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_LINE_OVERFLOW:   /* -460 */
                        MessageBox.Show("Too many lines to print. \r\n Reduce the lines.", "ERR_LINE_OVERFLOW (-460)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PAPER_PILED:     /* -1010 */
                        MessageBox.Show("Double feed is detected.", "ERR_PAPER_PILED(-1010)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PAPER_JAM:   /* -1020 */
                        MessageBox.Show("Paper jam occurred.\r\n Operation is canceled.", "ERR_PAPER_JAM(-1020)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_COVER_OPEN:     /* -1030 */
                        MessageBox.Show("Cover open.\r\n Operation is canceled.", "ERR_COVER_OPEN(-1030)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_MICR_NODATA:    /* -1040 */
                        MessageBox.Show("No MICR data.", "ERR_MICR_NODATA(-1040)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_MICR_BADDATA:   /* -1050 */
                        MessageBox.Show("MICR data is incorrect.", "ERR_MICR_BADDATA(-1050)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_MICR_NOISE:     /* -1070 */
                        MessageBox.Show("External noise error.", "ERR_MICR_NOISE(-1070)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_SCN_COMPRESS:   /* -1080 */
                        MessageBox.Show("Image compressing error.\r\nProcessing is canceled.", "ERR_SCN_COMPRESS(-1080)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PAPER_EXIST:    /* -1090 */
                        MessageBox.Show("Paper exists on the feed path. \r\nRemove the paper.", "ERR_PAPER_EXIST(-1090)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PAPER_INSERT:   /* -1100 */
                        MessageBox.Show("Paper insertion error.", "ERR_PAPER_INSERT(-1100)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_SCAN_CHECK_CONTINUOUS:      /* -2000 */
                        MessageBox.Show("Cannot execute because continuous scanning is in progress.\r\n Try again when it is completed.", "ERR_EXEC_SCAN_CHECK_CONTINUOUS (-2000)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_SCAN_CHECK_ONEBYONE:        /* -2010 */
                        MessageBox.Show("Cannot execute because one by one scanning is in progress.\r\nTry again when it is completed.", "ERR_EXEC_SCAN_CHECK_ONEBYONE (-2010)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_SCAN_IDCARD:                /* -2020 */
                        MessageBox.Show("Cannot execute because card scanning is in progress.\r\n Try again when it is completed.", "ERR_EXEC_SCAN_IDCARD (-2020)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_PRINT_ROLLPAPER:            /* -2030 */
                        MessageBox.Show("Cannot execute because another application is printing on roll paper.\r\n Try again after printing is completed.", "ERR_EXEC_PRINT_ROLLPAPER (-2030)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_EXEC_PRINT_VALIDATION:           /* -2040 */
                        MessageBox.Show("Cannot execute because another application is printing on cut sheet paper.\r\n Try again after printing is completed.", "ERR_EXEC_PRINT_VALIDATION (-2040)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_THREAD:  /* -420 */
                        MessageBox.Show("Failed to start a thread.", "ERR_THREAD (-420)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_IMAGE_FILEOPEN:  /* -230 */
                        MessageBox.Show("Failed to open a file.\r\nCheck file path or authority.", "ERR_IMAGE_FILEOPEN(-230)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_IMAGE_UNKNOWNFORMAT: /* -240 */
                        MessageBox.Show("Specified file format is incorrect.\r\nSet correct file format.", "ERR_IMAGE_UNKNOWNFORMAT(-240)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_SIZE:    /* -1000 */
                        MessageBox.Show("Cannot print in specified size.\r\nSet printing area correctly.", "ERR_SIZE(-1000)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NOT_FOUND:   /* -220 */
                        MessageBox.Show("Data not found.", "ERR_NOT_FOUND (-220)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_NOT_EXEC:    /* -470 */
                        MessageBox.Show("Scanning is not started.\r\n Try again.", "ERR_NOT_EXEC (-470)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_BARCODE_NODATA:  /* -1130 */
                        MessageBox.Show("Failed to detect barcode.", "ERR_BARCODE_NODATA(-1130)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_MICR_PARSE:      /* -1060 */
                        MessageBox.Show("Failed to parse the MICR strings.", "ERR_MICR_PARSE(-1060)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_SCN_IQA:         /* -1120 */
                        MessageBox.Show("It did not pass in IQA test.", "ERR_SCN_IQA(-1120)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PRINT_DATA_LENGTH_EXCEED:        /* -1180 */
                        MessageBox.Show("Printing data length exceeds the paper size.", "ERR_PRINT_DATA_LENGTH_EXCEED(-1180)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_PRINT_DATA_UNRECEIVE:            /* -1190 */
                        MessageBox.Show("Printing data is not received.", "ERR_PRINT_DATA_UNRECEIVE(-1190)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_INK_STATUS:                      /* -1200 */
                        MessageBox.Show("Ink is low.\nReplace the ink cartridge.", "ERR_INK_STATUS(-1200)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case ErrorCode.ERR_IMAGE_FILEREAD:                  /* -290 */
                        MessageBox.Show("Image file read error.", "ERR_IMAGE_FILEREAD(-290)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    // Codes without a case show the enum's ToString as text, which is the member
                    // name, or the plain number for an undefined value, with the caption "ERR".
                    default:
                        MessageBox.Show(errResult.ToString(), "ERR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the same name-and-number captions that ShowErrorMessageImpl uses, for use where
        /// a code must appear in a caption with different body text. For example, ERR_TIMEOUT gives
        /// "ERR_TIMEOUT (-70)", and an unlisted code falls back to the enum's ToString.
        /// </summary>
        private String GetErrorString(ErrorCode errResultCode)
        {
            switch (errResultCode)
            {
                case ErrorCode.SUCCESS:
                    return "SUCCESS";
                case ErrorCode.ERR_TYPE:    /* -10 */
                    return "ERR_TYPE (-10)";
                case ErrorCode.ERR_OPENED:  /* -20 */
                    return "ERR_OPENED (-20)";
                case ErrorCode.ERR_NO_PRINTER:  /* -30 */
                    return "ERR_NO_PRINTER (-30)";
                case ErrorCode.ERR_NO_TARGET:   /* -40 */
                    return "ERR_NO_TARGET(-40)";
                case ErrorCode.ERR_NO_MEMORY:   /* -50 */
                    return "ERR_NO_MEMORY (-50)";
                case ErrorCode.ERR_HANDLE:      /* -60 */
                    return "ERR_HANDLE (-60)";
                case ErrorCode.ERR_TIMEOUT:     /* -70 */
                    return "ERR_TIMEOUT (-70)";
                case ErrorCode.ERR_ACCESS:      /* -80 */
                    return "ERR_ACCESS (-80)";
                case ErrorCode.ERR_PARAM:       /* -90 */
                    return "ERR_PARAM (-90)";
                case ErrorCode.ERR_NOT_SUPPORT: /* -100 */
                    return "ERR_NOT_SUPPORT (-100)";
                case ErrorCode.ERR_OFFLINE:     /* -110 */
                    return "ERR_OFFLINE (-110)";
                case ErrorCode.ERR_NOT_EPSON:   /* -120 */
                    return "ERR_NOT_EPSON (-120)";
                case ErrorCode.ERR_WITHOUT_CB:  /* -130 */
                    return "ERR_WITHOUT_CB (-130)";
                case ErrorCode.ERR_BUFFER_OVER_FLOW:    /* -140 */
                    return "ERR_BUFFER_OVER_FLOW (-140)";
                case ErrorCode.ERR_REGISTRY:    /* -150 */
                    return "ERR_REGISTRY (-150)";
                case ErrorCode.ERR_PAPERINSERT_TIMEOUT: /* -300 */
                    return "ERR_PAPERINSERT_TIMEOUT (-300)";
                case ErrorCode.ERR_EXEC_FUNCTION:       /* -310 */
                    return "ERR_EXEC_FUNCTION (-310) ";
                case ErrorCode.ERR_EXEC_MICR:   /* -320 */
                    return "ERR_EXEC_MICR (-320)";
                case ErrorCode.ERR_EXEC_SCAN:   /* -330 */
                    return "ERR_EXEC_SCAN (-330)";
                case ErrorCode.ERR_RESET:   /* -400 */
                    return "ERR_RESET(-400)";
                case ErrorCode.ERR_ABORT:   /* -430 */
                    return "ERR_ABORT (-430)";
                case ErrorCode.ERR_MICR:    /* -440 */
                    return "ERR_MICR (-440)";
                case ErrorCode.ERR_SCAN:    /* -450 */
                    return "ERR_SCAN (-450)";
                case ErrorCode.ERR_LINE_OVERFLOW:   /* -460 */
                    return "ERR_LINE_OVERFLOW (-460)";
                case ErrorCode.ERR_PAPER_PILED:     /* -1010 */
                    return "ERR_PAPER_PILED(-1010)";
                case ErrorCode.ERR_PAPER_JAM:   /* -1020 */
                    return "ERR_PAPER_JAM(-1020)";
                case ErrorCode.ERR_COVER_OPEN:     /* -1030 */
                    return "ERR_COVER_OPEN(-1030)";
                case ErrorCode.ERR_MICR_NODATA:    /* -1040 */
                    return "ERR_MICR_NODATA(-1040)";
                case ErrorCode.ERR_MICR_BADDATA:   /* -1050 */
                    return "ERR_MICR_BADDATA(-1050)";
                case ErrorCode.ERR_MICR_NOISE:     /* -1070 */
                    return "ERR_MICR_NOISE(-1070)";
                case ErrorCode.ERR_SCN_COMPRESS:   /* -1080 */
                    return "ERR_SCN_COMPRESS(-1080)";
                case ErrorCode.ERR_PAPER_EXIST:    /* -1090 */
                    return "ERR_PAPER_EXIST(-1090)";
                case ErrorCode.ERR_PAPER_INSERT:   /* -1100 */
                    return "ERR_PAPER_INSERT(-1100)";
                case ErrorCode.ERR_EXEC_SCAN_CHECK_CONTINUOUS:      /* -2000 */
                    return "ERR_EXEC_SCAN_CHECK_CONTINUOUS (-2000)";
                case ErrorCode.ERR_EXEC_SCAN_CHECK_ONEBYONE:        /* -2010 */
                    return "ERR_EXEC_SCAN_CHECK_ONEBYONE (-2010)";
                case ErrorCode.ERR_EXEC_SCAN_IDCARD:                /* -2020 */
                    return "ERR_EXEC_SCAN_IDCARD (-2020)";
                case ErrorCode.ERR_EXEC_PRINT_ROLLPAPER:            /* -2030 */
                    return "ERR_EXEC_PRINT_ROLLPAPER (-2030)";
                case ErrorCode.ERR_EXEC_PRINT_VALIDATION:           /* -2040 */
                    return "ERR_EXEC_PRINT_VALIDATION (-2040)";
                case ErrorCode.ERR_THREAD:  /* -420 */
                    return "ERR_THREAD (-420)";
                case ErrorCode.ERR_IMAGE_FILEOPEN:  /* -230 */
                    return "ERR_IMAGE_FILEOPEN(-230)";
                case ErrorCode.ERR_IMAGE_UNKNOWNFORMAT: /* -240 */
                    return "ERR_IMAGE_UNKNOWNFORMAT(-240)";
                case ErrorCode.ERR_SIZE:    /* -1000 */
                    return "ERR_SIZE(-1000)";
                case ErrorCode.ERR_NOT_FOUND:   /* -220 */
                    return "ERR_NOT_FOUND (-220)";
                case ErrorCode.ERR_NOT_EXEC:    /* -470 */
                    return "ERR_NOT_EXEC (-470)";
                case ErrorCode.ERR_BARCODE_NODATA:  /* -1130 */
                    return "ERR_BARCODE_NODATA(-1130)";
                case ErrorCode.ERR_MICR_PARSE:      /* -1060 */
                    return "ERR_MICR_PARSE(-1060)";
                case ErrorCode.ERR_SCN_IQA:         /* -1120 */
                    return "ERR_SCN_IQA(-1120)";
                case ErrorCode.ERR_PRINT_DATA_LENGTH_EXCEED:        /* -1180 */
                    return "ERR_PRINT_DATA_LENGTH_EXCEED(-1180)";
                case ErrorCode.ERR_PRINT_DATA_UNRECEIVE:            /* -1190 */
                    return "ERR_PRINT_DATA_UNRECEIVE(-1190)";
                case ErrorCode.ERR_INK_STATUS:                      /* -1200 */
                    return "ERR_INK_STATUS(-1200)";
                case ErrorCode.ERR_IMAGE_FILEREAD:                  /* -290 */
                    return "ERR_IMAGE_FILEREAD(-290)";
                default:
                    return errResultCode.ToString();
            }
        }

        /// <summary>
        /// Copies the opened driver's scan, MICR, endorse and option parameters into the
        /// configuration, so the dialog first shows what the device is actually set to. It does not
        /// check the driver reference itself and relies on being called only after InitializeDriver
        /// succeeds.
        /// </summary>
        private void InitializeConfigData()
        {
            if (m_objConfigData == null)
            {
                return;
            }
            /********************/
            /* Get Scan Config */
            /********************/
            CScanParam objScanParam = new CScanParam();
            m_objDriverControl.GetScanParam(ref objScanParam);
            ConvertScanParamToConfigData(objScanParam, ref m_objConfigData);
            /*********************/
            /* Get Micr Config  */
            /********************/
            CMicrParam objMicrParam = new CMicrParam();
            m_objDriverControl.GetMicrParam(ref objMicrParam);
            ConvertMicrParamToConfigData(objMicrParam, ref m_objConfigData);
            /************************/
            /* Get Endorse Config  */
            /***********************/
            CEndorseParam objEndorseParam = new CEndorseParam();
            m_objDriverControl.GetEndorseParam(ref objEndorseParam);
            ConvertEndorseParamToConfigData(objEndorseParam, ref m_objConfigData);
            /***********************/
            /* Get Option Config */
            /**********************/
            COptionParam objOptionParam = new COptionParam();
            m_objDriverControl.GetOptionParam(ref objOptionParam);
            ConvertOptionParamToConfigData(objOptionParam, ref m_objConfigData);
        }

        private void LoadResourceString()
        {
            return;
        }

        private void UpdateControls()
        {
            return;
        }

        /// <summary>
        /// Turns dialog indices into driver enums. The light source depends on both the
        /// light-source index and the RGB depth index: mode 0 with depth 0 gives SCIMG_OP_VISIBLE,
        /// and with any other depth gives SCIMG_OP_VI_IR_1_PASS. Mode 2 with depth 0 gives
        /// SCIMG_OP_VI_IR_2_PASS, and otherwise SCIMG_OP_VI_IR_1_PASS_CARD. Unknown indices leave
        /// the field at the new object's value.
        /// </summary>
        private void ConvertConfigDataToScanParam(StructByStep objConfigData, ref CScanParam objScanParam)
        {
            if ((objScanParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /************/
            /* BiScnUnit */
            /************/
            switch (objConfigData.nRadio_ScanningMedia)
            {
                case 0: /* BI_SCN_CHECK */
                    objScanParam.SetScanMedia(ScanUnit.BI_SCN_CHECK);
                    break;
                case 1: /* BI_SCN_CARD */
                    objScanParam.SetScanMedia(ScanUnit.BI_SCN_CARD);
                    break;
                default:
                    break;
            }
            /*******************/
            /* BiScnLightSource */
            /*****************/
            switch (objConfigData.nRadio_LightSourceToScan)
            {
                case 0: /* BI_SCN_VISIBLE */
                    if (objConfigData.nRadio_RGBColorDepth == 0)
                    {
                        objScanParam.SetLightSourceToScan(ImageTypeOption.SCIMG_OP_VISIBLE);
                    }
                    else
                    {
                        objScanParam.SetLightSourceToScan(ImageTypeOption.SCIMG_OP_VI_IR_1_PASS);
                    }
                    break;
                case 1: /* BI_SCN_INFRARED */
                    objScanParam.SetLightSourceToScan(ImageTypeOption.SCIMG_OP_INFRARED);
                    break;
                case 2: /* BI_SCN_VI_IR_VISIBLE_INFRARED */
                    if (objConfigData.nRadio_RGBColorDepth == 0)
                    {
                        objScanParam.SetLightSourceToScan(ImageTypeOption.SCIMG_OP_VI_IR_2_PASS);
                    }
                    else
                    {
                        objScanParam.SetLightSourceToScan(ImageTypeOption.SCIMG_OP_VI_IR_1_PASS_CARD);
                    }
                    break;
                default:
                    break;
            }
            /************************/
            /* BiScnRGBColorDepth */
            /**********************/
            switch (objConfigData.nRadio_RGBColorDepth)
            {
                case 0: /* BI_COLORDEPTH_24BIT      */
                    objScanParam.SetRGBColorDepth(ColorDepth.BI_COLORDEPTH_24BIT);
                    break;
                case 1: /* BI_COLORDEPTH_8BIT_COLOR */
                    objScanParam.SetRGBColorDepth(ColorDepth.BI_COLORDEPTH_8BIT_COLOR);
                    break;
                case 2: /* BI_COLORDEPTH_1BIT       */
                    objScanParam.SetRGBColorDepth(ColorDepth.BI_COLORDEPTH_1BIT);
                    break;
                default:
                    break;
            }

            switch (objConfigData.nRadio_IRColorDepth)
            {
                case 0: /* BI_COLORDEPTH_8BIT_GRAY */
                    objScanParam.SetIRColorDepth(ColorDepth.BI_COLORDEPTH_8BIT_GRAY);
                    break;
                case 1: /* BI_COLORDEPTH_1BIT      */
                    objScanParam.SetIRColorDepth(ColorDepth.BI_COLORDEPTH_1BIT);
                    break;
                default:
                    break;
            }
            /*******************/
            /* BiScnResolution */
            /*******************/
            switch (objConfigData.nCombo_Resolution)
            {
                case 0: /* 600dpi */
                    objScanParam.SetResolution(MfScanDpi.BI_SCN_600DPI);
                    break;
                case 1: /* 300dpi */
                    objScanParam.SetResolution(MfScanDpi.BI_SCN_300DPI);
                    break;
                case 2: /* 240dpi */
                    objScanParam.SetResolution(MfScanDpi.BI_SCN_240DPI);
                    break;
                case 3: /* 200dpi */
                    objScanParam.SetResolution(MfScanDpi.BI_SCN_200DPI);
                    break;
                case 4: /* 120dpi */
                    objScanParam.SetResolution(MfScanDpi.BI_SCN_120DPI);
                    break;
                case 5: /* 100dpi */
                    objScanParam.SetResolution(MfScanDpi.BI_SCN_100DPI);
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /*****************************/
            /* BiScnNumOfSheetToProceed */
            /***************************/
            objScanParam.SetNumberOfDocuments(objConfigData.byNumeric_NumberOfDocuments);
        }

        /// <summary>
        /// Sets the MICR font, the clear-space flag and the parsing flag from the configuration.
        /// Parsing follows bCheck_MICR_SaveFile. The reverse converter does not read parsing back,
        /// so that checkbox keeps its previous value after InitializeConfigData.
        /// </summary>
        private void ConvertConfigDataToMicrParam(StructByStep objConfigData, ref CMicrParam objMicrParam)
        {
            if ((objMicrParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /*******************/
            /* BiMicrFont */
            /*******************/
            switch (objConfigData.nRadio_MICRFont)
            {
                case 0: /* E13B */
                    objMicrParam.SetFont(MfMicrFont.BI_MICRFONT_E13B);
                    break;
                case 1: /* CMC7 */
                    objMicrParam.SetFont(MfMicrFont.BI_MICRFONT_CMC7);
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /***********************/
            /* BiMicrClearSpace */
            /***********************/
            if (objConfigData.bCheck_MICR_ClearSpace)
            {
                objMicrParam.SetClearSpace(true);
            }
            else
            {
                objMicrParam.SetClearSpace(false);
            }

            if (objConfigData.bCheck_MICR_SaveFile)
            {
                objMicrParam.SetParsing(true);
            }
            else
            {
                objMicrParam.SetParsing(false);
            }
        }

        /// <summary>
        /// Index 0 disables printing, and indices 1 and 2 enable physical printing with payee
        /// endorsement off or on. Index 3 sets only the electronic type and leaves the enable and
        /// payee flags at the new object's values. Any other index asserts and sets nothing.
        /// </summary>
        private void ConvertConfigDataToEndorseParam(StructByStep objConfigData, ref CEndorseParam objEndorseParam)
        {
            if ((objEndorseParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /**********************/
            /* BiEndorseSingleRect */
            /***********************/
            switch (objConfigData.nRadio_PrintType)
            {
                case 0: /* Disable */
                    objEndorseParam.SetEnableEndorsePrint(false);
                    objEndorseParam.SetEndorseType(PrintingStation.BI_ENDORSE_PHYSICAL2);
                    break;
                case 1: /* Endorse1 */
                    objEndorseParam.SetEnableEndorsePrint(true);
                    objEndorseParam.SetEndorseType(PrintingStation.BI_ENDORSE_PHYSICAL2);
                    objEndorseParam.SetPayeeEndorse(false);
                    break;
                case 2: /* Endorse2 */
                    objEndorseParam.SetEnableEndorsePrint(true);
                    objEndorseParam.SetEndorseType(PrintingStation.BI_ENDORSE_PHYSICAL2);
                    objEndorseParam.SetPayeeEndorse(true);
                    break;
                case 3: /* Electronic */
                    objEndorseParam.SetEndorseType(PrintingStation.BI_ENDORSE_ELECTORONIC);
                    break;
                default:
                    Debug.Assert(false);
                    return;
            }
        }

        /// <summary>
        /// Print mode indices 0 and 1 pick reverse or invert; any other index makes no call and,
        /// unlike the other converters, does not assert. The cancel option is a direct
        /// bool-to-On/Off mapping.
        /// </summary>
        private void ConvertConfigDataToOptionParam(StructByStep objConfigData, ref COptionParam objOptionParam)
        {
            if ((objOptionParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /*******************/
            /* BiEndorseMode */
            /*******************/
            switch (objConfigData.nRadio_PrintMode)
            {
                case 0: /* Reversing Mode */
                    objOptionParam.SetEndorsePrintMode(MfEndorsePrintMode.BI_ENDORSE_REVERSE);
                    break;
                case 1: /* Inverting Mode */
                    objOptionParam.SetEndorsePrintMode(MfEndorsePrintMode.BI_ENDORSE_INVERT);
                    break;
            }
            /*************************/
            /* BiOptPrnDataUnreceiveCancel */
            /*************************/
            switch (objConfigData.bCheck_Endorsement_PrnDataUnreceiveCancel)
            {
                case false:
                    objOptionParam.SetPrnDataUnreceiveCancel(MfCancel.Off);
                    break;
                case true:
                    objOptionParam.SetPrnDataUnreceiveCancel(MfCancel.On);
                    break;
            }
        }

        /// <summary>
        /// Reverse of ConvertConfigDataToScanParam, run at start-up. Several driver light-source
        /// values collapse into one index: for example SCIMG_OP_VISIBLE_CARD gives 0 and
        /// SCIMG_OP_VI_VI_CARD gives 2. Unrecognised values assert and leave the field unchanged.
        /// </summary>
        private void ConvertScanParamToConfigData(CScanParam objScanParam, ref StructByStep objConfigData)
        {
            if ((objScanParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /**********************/
            /* BiScnUnit */
            /*******************/
            switch (objScanParam.GetScanMedia())
            {
                case ScanUnit.BI_SCN_CHECK: /* BI_SCN_CHECK */
                    objConfigData.nRadio_ScanningMedia = 0;
                    break;
                case ScanUnit.BI_SCN_CARD:  /* BI_SCN_CARD */
                    objConfigData.nRadio_ScanningMedia = 1;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /******************/
            /* BiScnLightSource */
            /************************/
            switch (objScanParam.GetLightSourceToScan())
            {
                case ImageTypeOption.SCIMG_OP_VISIBLE:      /* BI_SCN_VISIBLE */
                case ImageTypeOption.SCIMG_OP_VISIBLE_COMP_OFF:/* BI_SCN_VI */
                case ImageTypeOption.SCIMG_OP_VI_VI_COMP_OFF:  /* BI_SCN_VI_VI */
                case ImageTypeOption.SCIMG_OP_VISIBLE_CARD:       /* BI_SCN_VI_CARD */
                case ImageTypeOption.SCIMG_OP_VI_IR_1_PASS:/* BI_SCN_VI_IR_COLOR */
                    objConfigData.nRadio_LightSourceToScan = 0;
                    break;
                case ImageTypeOption.SCIMG_OP_INFRARED:     /* BI_SCN_INFRARED */
                    objConfigData.nRadio_LightSourceToScan = 1;
                    break;
                case ImageTypeOption.SCIMG_OP_VI_IR_2_PASS: /* BI_SCN_VI_IR */
                case ImageTypeOption.SCIMG_OP_VI_IR_1_PASS_CARD:  /* BI_SCN_VI_IR_CARD */
                case ImageTypeOption.SCIMG_OP_VI_IR_1_PASS_CARD_F:/* BI_SCN_VI_IR_CARD_RF */
                case ImageTypeOption.SCIMG_OP_VI_VI_CARD:         /* BI_SCN_VI_VI_CARD */
                case ImageTypeOption.SCIMG_OP_VI_VI_CARD_F:       /* BI_SCN_VI_VI_CARD_RF */
                    objConfigData.nRadio_LightSourceToScan = 2;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /**************************/
            /* BiScnRGBColorDepth */
            /**********************/
            switch (objScanParam.GetRGBColorDepth())
            {
                case ColorDepth.BI_COLORDEPTH_24BIT:          /* BI_COLORDEPTH_24BIT */
                    objConfigData.nRadio_RGBColorDepth = 0;
                    break;
                case ColorDepth.BI_COLORDEPTH_8BIT_COLOR:    /* BI_COLORDEPTH_8BIT_COLOR */
                    objConfigData.nRadio_RGBColorDepth = 1;
                    break;
                case ColorDepth.BI_COLORDEPTH_1BIT:           /* BI_COLORDEPTH_1BIT */
                    objConfigData.nRadio_RGBColorDepth = 2;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }

            switch (objScanParam.GetIRColorDepth())
            {
                case ColorDepth.BI_COLORDEPTH_8BIT_GRAY: /* BI_COLORDEPTH_8BIT_GRAY */
                    objConfigData.nRadio_IRColorDepth = 0;
                    break;
                case ColorDepth.BI_COLORDEPTH_1BIT:      /* BI_COLORDEPTH_1BIT */
                    objConfigData.nRadio_IRColorDepth = 1;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /*******************/
            /* BiScnResolution */
            /*******************/
            switch (objScanParam.GetResolution())
            {
                case MfScanDpi.BI_SCN_600DPI:    /* 600dpi */
                    objConfigData.nCombo_Resolution = 0;
                    break;
                case MfScanDpi.BI_SCN_300DPI:    /* 300dpi */
                    objConfigData.nCombo_Resolution = 1;
                    break;
                case MfScanDpi.BI_SCN_240DPI:    /* 240dpi */
                    objConfigData.nCombo_Resolution = 2;
                    break;
                case MfScanDpi.BI_SCN_200DPI:    /* 200dpi */
                    objConfigData.nCombo_Resolution = 3;
                    break;
                case MfScanDpi.BI_SCN_120DPI:    /* 120dpi */
                    objConfigData.nCombo_Resolution = 4;
                    break;
                case MfScanDpi.BI_SCN_100DPI:    /* 100dpi */
                    objConfigData.nCombo_Resolution = 5;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /*****************************/
            /* BiScnNumOfSheetToProceed */
            /***************************/
            objConfigData.byNumeric_NumberOfDocuments = objScanParam.GetNumberOfDocuments();
        }

        /// <summary>
        /// Reads the font and clear-space flag back; the parsing flag has no counterpart here.
        /// </summary>
        private void ConvertMicrParamToConfigData(CMicrParam objMicrParam, ref StructByStep objConfigData)
        {
            if ((objMicrParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /**********************/
            /* BiMicrFont */
            /**********************/
            switch (objMicrParam.GetFont())
            {
                case MfMicrFont.BI_MICRFONT_E13B: /* E13B */
                    objConfigData.nRadio_MICRFont = 0;
                    break;
                case MfMicrFont.BI_MICRFONT_CMC7: /* CMC7 */
                    objConfigData.nRadio_MICRFont = 1;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }

            if (objMicrParam.GetClearSpace())
            {
                objConfigData.bCheck_MICR_ClearSpace = true;
            }
            else
            {
                objConfigData.bCheck_MICR_ClearSpace = false;
            }
        }

        /// <summary>
        /// The enable flag is checked first: when printing is disabled the index is 0 whatever the
        /// type. An electronic setting therefore reads back as 3 only when the driver reports
        /// printing as enabled.
        /// </summary>
        private void ConvertEndorseParamToConfigData(CEndorseParam objEndorseParam, ref StructByStep objConfigData)
        {
            if ((objEndorseParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }

            if (objEndorseParam.GetEnableEndorsePrint() == false)
            {
                objConfigData.nRadio_PrintType = 0; /* DISABLE */
                return;
            }
            switch (objEndorseParam.GetEndorseType())
            {
                case PrintingStation.BI_ENDORSE_PHYSICAL2:
                    if (objEndorseParam.GetPayeeEndorse())
                    {
                        objConfigData.nRadio_PrintType = 2; /* Endorse2 */
                    }
                    else
                    {
                        objConfigData.nRadio_PrintType = 1; /* Endorse1 */
                    }
                    break;
                case PrintingStation.BI_ENDORSE_ELECTORONIC:
                    objConfigData.nRadio_PrintType = 3; /* Electronic */
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// Reverse of ConvertConfigDataToOptionParam; values outside the two known members assert
        /// and leave the configuration field as it was.
        /// </summary>
        private void ConvertOptionParamToConfigData(COptionParam objOptionParam, ref StructByStep objConfigData)
        {
            if ((objOptionParam == null) || (objConfigData == null))
            {
                Debug.Assert(false);
                return;
            }
            /*******************/
            /* BiEndorseMode */
            /*******************/
            switch (objOptionParam.GetEndorsePrintMode())
            {
                case MfEndorsePrintMode.BI_ENDORSE_REVERSE: /* Reverse */
                    objConfigData.nRadio_PrintMode = 0;
                    break;
                case MfEndorsePrintMode.BI_ENDORSE_INVERT: /* Invert */
                    objConfigData.nRadio_PrintMode = 1;
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
            /*************************/
            /* BiOptPrnDataUnreceiveCancel */
            /*************************/
            switch (objOptionParam.GetPrnDataUnreceiveCancel())
            {
                case MfCancel.Off:
                    objConfigData.bCheck_Endorsement_PrnDataUnreceiveCancel = false;
                    break;
                case MfCancel.On:
                    objConfigData.bCheck_Endorsement_PrnDataUnreceiveCancel = true;
                    break;
                default:                    
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// The folder is relative to the current working directory, not the executable's folder.
        /// Any existing folder is deleted recursively first, so each construction starts with an
        /// empty folder and files from earlier sessions are lost. A locked file makes Delete throw,
        /// and that reaches the constructor's outer catch.
        /// </summary>
        private string PrepareFolder()
        {
            string path = Path.Combine(Directory.GetCurrentDirectory(), "UserFiles/TempFiles/ScanResult");
            if(Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Fetches one image twice from the same result object. The first request, as a bitmap,
        /// fills the caller's field with a new Bitmap built from the driver's image. The second
        /// request, as JPEG (or TIFF MH for 1-bit depth), writes a file. A failed first fetch
        /// leaves the field unchanged; a failed second fetch leaves the field updated but writes no
        /// file.
        /// </summary>
        private void UpdateImageData(ScanSide eFace, ImageType eLightSource, MfScanDpi eResolution, ColorDepth eColorDepth, ref System.Drawing.Bitmap Image, bool bSave)
        {
            Debug.Assert(m_objDriverControl != null);
            if (m_objDriverControl == null)
            {
                return;
            }

            CImageResult objImageResult = new CImageResult();

            objImageResult.SetFace(eFace);
            objImageResult.SetLightSource(eLightSource);
            objImageResult.SetResolution(eResolution);
            objImageResult.SetColorDepth(eColorDepth);

            objImageResult.SetFormat(Format.BI_IMG_BITMAP);
            ErrorCode errResult = m_objDriverControl.GetScanImage(ref objImageResult);
            if (errResult != ErrorCode.SUCCESS)
            {
                ShowErrorMessage(errResult);
                return;
            }
            Image = new System.Drawing.Bitmap(objImageResult.GetBitmapImage());

            /* JPEG image */
            string ext;
            // Only 1-bit images are saved as TIFF; 8- and 24-bit images are saved as JPEG.
            if (eColorDepth == ColorDepth.BI_COLORDEPTH_1BIT)
            {
                objImageResult.SetFormat(Format.BI_IMG_TIFF_MH);
                ext = "tif";
            }
            else
            {
                objImageResult.SetFormat(Format.BI_IMG_JPEG);
                ext = "jpg";
            }
            errResult = m_objDriverControl.GetScanImage(ref objImageResult);
            if (errResult != ErrorCode.SUCCESS)
            {
                ShowErrorMessage(errResult);
                return;
            }
            // Any exception while writing the file, including a missing folder or a failed read
            // from the driver's stream, ends with a single error box; the bitmap field keeps its
            // new value.
            try
            {
                if (objImageResult.GetImageData() != null)
                {
                    
                    var stream = objImageResult.GetImageData();
                    int len = objImageResult.GetImageSize();
                    // The "000" format pads to at least three digits: transaction 7 becomes "007",
                    // while 1234 stays "1234".
                    int transactionNumber = objImageResult.GetTransactionNumber();
                    // Worked name: transaction 7, infrared, back side, 1-bit depth gives
                    // "007_Image_IR_Back.tif"; visible front at 24-bit gives
                    // "007_Image_Front.jpg".
                    string file = Path.Combine(MainPath, transactionNumber.ToString("000") + "_Image_" + (objImageResult.GetLightSource() == ImageType.SCIMG_INFRARED ? "IR_" : "") + (objImageResult.GetFace() == ScanSide.SCAN_SIDE_BACK ? "Back" : "Front") + "."+ext);
                    // FileMode.Create overwrites a file of the same name, so a repeated
                    // transaction number replaces the earlier image of the same side and light
                    // source.
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                    {
                        // The buffer is sized from GetImageSize, filled with one Read call,
                        // written out, and then the driver's stream is closed inside the using
                        // block.
                        Byte[] buffer = new Byte[objImageResult.GetImageSize()];

                        objImageResult.GetImageData().Read(buffer, 0, buffer.Length);
                        fs.Write(buffer, 0, buffer.Length);

                        objImageResult.GetImageData().Close();
                    }

                }
            }
            catch
            {
                ShowMessage("Cannot create a folder.", "Fail to Create Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ClearImage()
        {
        }

        /// <summary>
        /// Writes the MICR string to "NNN.txt" in MainPath and returns that path. A non-success
        /// code, or any exception while writing, returns an empty string instead; a write failure
        /// also shows an error box.
        /// </summary>
        private string SaveMicrData(ErrorCode errResult, CMicrResult cMicrResult)
        {
            if (errResult != ErrorCode.SUCCESS)
            {
                return "";
            }

            string MicrFile = "";
            try
            {
                
                int transactionNumber = cMicrResult.GetTransactionNumber();
                // For example, transaction 42 gives "042.txt". A second result with the same
                // number overwrites the file, because StreamWriter replaces existing content.
                MicrFile = Path.Combine(MainPath, transactionNumber.ToString("000") + ".txt");
                using (StreamWriter sw = new StreamWriter(MicrFile))
                {
                    // A null MICR string is written as an empty line, so the file always exists
                    // after a successful read.
                    sw.WriteLine(cMicrResult.GetMicrStr() != null ? cMicrResult.GetMicrStr() : "");
                }
            }
            catch
            {
                ShowMessage("Cannot create a file.", "Fail to Create File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            return MicrFile;
        }
    }
}
