/*
 * Builds and prints a dynamic report whose SQL query parameters are filled from caller-supplied
 * strings. PrintDynReport prunes and ensures the PrintData folder and picks an output file name.
 * It prefers a definition returned by SharedModel.GetDynamicFile over a file on disk. It then
 * configures a ReportAgent, loads its definition, assigns header, detail and footer parameters,
 * loads data and prints. Failures inside the try block come back as false with ErrorMsg set;
 * failures in the folder handling before it propagate to the caller.
 */
using System;
using System.IO;
using System.Linq;
using MidaVo.Core.Core.DynamicReports;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;


namespace MidaVo.Core.Core.Helpers
{
    //**********************
    //Dynamic Reports Jobs
    //**********************
    public class DynReportsJobs
    {
        /// <summary>
        /// Each parameter string has the form "queryIndex|value", and entries with the same index
        /// fill that query's parameters in array order. For example, "0|A" then "0|B" set
        /// parameters 0 and 1 of query 0. Returns the result of ReportAgent.Print, or false with
        /// ErrorMsg set when the definition is missing or cannot be loaded, or when an exception
        /// occurs.
        /// </summary>
        public static bool PrintDynReport(        string ReportFile,
                                                  bool to_file,
                                                  string[] param_Header,
                                                  string[] param_Detail,
                                                  string[] param_Footer,
                                                  Int32 CopyNumber,
                                                  out string ErrorMsg,
                                                  string ReportsPath = "//DynReports",
                                                  string OutputFile = "")
        {
            // Runs ahead of the directory check, so it is called even when PrintData does not
            // exist yet.
            GeneralHelpers.ClearOldHistoryFiles(SharedModel.appResourcesPath + "//PrintData", "txt", 5, 5);

            if (!Directory.Exists(SharedModel.appResourcesPath + "//PrintData"))
            {
                Directory.CreateDirectory(SharedModel.appResourcesPath + "//PrintData");
            }

            // The default name is relative to appResourcesPath and built from the current time,
            // with '/', spaces and ':' replaced by '_'. The exact text depends on the current
            // culture's date format.
            if (OutputFile == "")
            {
                OutputFile =
                    "PrintData//" +
                    "print_" +
                    DateTime.Now.ToString()
                        .Replace("/", "_")
                        .Replace(" ", "_")
                        .Replace(":", "_") + ".txt";
            }


            ReportAgent rep = new ReportAgent();

            try
            {
              string _fileContent = "";
              string _filePath = SharedModel.appResourcesPath + ReportsPath + "//" + ReportFile;
              // Non-empty dynamic content takes precedence. The report is then built from that
              // content, with the path set to the bare file name and ReportsPath set to LOCAL, and
              // the file on disk is not checked.
              _fileContent =
                  SharedModel.GetDynamicFile(
                      ReportFile,
                      "DYN_REPORT",
                      SharedModel.currentCompany.CompanyID,
                      SharedModel.currentUser.ProfileID,
                      SharedModel.currentUser.UserID);
              if (_fileContent != "")
              {
                  _filePath = ReportFile;
                  ReportsPath = "LOCAL";
              }
              else
              {
                  // Only when there is no dynamic content must the definition file exist under
                  // ReportsPath.
                  if (!File.Exists(_filePath))
                  {
                      GeneralHelpers.SaveToLog("Ficheiro de impressão não encontrado: " + _filePath,
                                               "PrintDynReport",
                                               true);
                      ErrorMsg = "Ficheiro de impressão não encontrado: " + ReportFile;
                      rep = null;
                      return false;
                  }
              }

              // Any existing output file is removed first; if the delete fails, it is ignored and
              // printing continues.
              if (File.Exists(SharedModel.appResourcesPath + "//" + OutputFile))
              {
                  try
                  {
                      File.Delete(SharedModel.appResourcesPath + "//" + OutputFile);
                  }
                  catch
                  {
                  }
              }

              // Counts the parameters already assigned to the current query; it is reset to zero
              // for each query.
              Int32 _curParameter = -1;

              // CopyNumber 0 and 1 both give ORIGINAL and 2 and 3 give fixed names. Any other
              // value, negatives included, gives a numbered copy, e.g. "4ª VIA" for 4.
              switch (CopyNumber)
              {
                  case 0:
                      rep.CopyName = "ORIGINAL";
                      break;
                  case 1:
                      rep.CopyName = "ORIGINAL";
                      break;
                  case 2:
                      rep.CopyName = "DUPLICADO";
                      break;
                  case 3:
                      rep.CopyName = "TRIPLICADO";
                      break;
                  default:
                      rep.CopyName = CopyNumber + "ª VIA";
                      break;
              }

              rep.ReportDirectory = ReportsPath;

              rep.ReportFile = ReportFile;
              rep.DynFileContent = _fileContent;
              rep.PrintFile = OutputFile;
              rep.AppPath = SharedModel.appResourcesPath;

              // The definition must load before PageWidth and RepDef are read below.
              if (!rep.LoadReportDef())
              {
                  ErrorMsg = "Não foi possível carregar definições do Report!";
                  rep = null;
                  return false;
              }

              // strLine is a blank line as wide as the page, e.g. 80 spaces for a PageWidth of 80.
              rep.strLine = new string(' ', Convert.ToInt32(rep.PageWidth));

              // When to_file is false, PrintType keeps whatever default ReportAgent gives it.
              if (to_file)
              {
                  rep.PrintType = ReportAgent.PrintTypeEnum.FileReport;
              }

              // The header block is skipped when the section, its query list or the parameter
              // array is null.
              if ((rep.RepDef.ReportHeader != null) && ((param_Header != null) & (rep.RepDef.ReportHeader.SQLQueries != null)))
              {
                  for (int i = 0;
                      i < rep.RepDef.ReportHeader.SQLQueries.Count<ReportDefinition.ReportHeaderSQLCommand>();
                      i++)
                  {
                      _curParameter = 0;
                      // Every query scans the whole parameter array, so entries whose index
                      // matches no query are never used.
                      for (int z = 0; z <= param_Header.GetUpperBound(0); z++)
                      {
                          // A non-numeric index prefix throws here, outside the inner try, so it
                          // aborts the whole print through the outer catch.
                          if (Convert.ToInt32(param_Header[z].Split('|')[0]) == i)
                          {
                              try
                              {
                                  // If the parameter slot does not exist or the "|value" part is
                                  // missing, the exception is swallowed and the counter does not
                                  // advance. If the query has no parameter list, the counter still
                                  // advances.
                                  if (rep.RepDef.ReportHeader.SQLQueries[i].SkyDBCommandParameter != null)
                                  {
                                      rep.RepDef.ReportHeader.SQLQueries[i].SkyDBCommandParameter[_curParameter].ParameterValue =
                                          param_Header[z].Split('|')[1];
                                  }

                                  _curParameter = _curParameter + 1;
                              }
                              catch
                              {
                              }
                          }
                      }
                  }
              }
              // Detail parameters follow the same matching and counting rules as the header.
              if ((rep.RepDef.ReportDetail != null) && ((param_Detail != null) & (rep.RepDef.ReportDetail.SQLQueries != null)))
              {
                  for (int i = 0;
                      i < rep.RepDef.ReportDetail.SQLQueries.Count<ReportDefinition.ReportDetailSQLCommand>();
                      i++)
                  {
                      _curParameter = 0;
                      for (int z = 0; z <= param_Detail.GetUpperBound(0); z++)
                      {
                          if (Convert.ToInt32(param_Detail[z].Split('|')[0]) == i)
                          {
                              try
                              {
                                  if (rep.RepDef.ReportDetail.SQLQueries[i].SkyDBCommandParameter != null)
                                  {
                                      rep.RepDef.ReportDetail.SQLQueries[i].SkyDBCommandParameter[_curParameter].ParameterValue =
                                          param_Detail[z].Split('|')[1];
                                  }

                                  _curParameter = _curParameter + 1;
                              }
                              catch
                              {
                              }
                          }
                      }
                  }
              }
              // Footer parameters follow the same matching and counting rules as the header.
              if ((rep.RepDef.ReportFooter != null) && ((param_Footer != null) & (rep.RepDef.ReportFooter.SQLQueries != null)))
              {
                  for (int i = 0;
                      i < rep.RepDef.ReportFooter.SQLQueries.Count<ReportDefinition.ReportFooterSQLCommand>();
                      i++)
                  {
                      _curParameter = 0;
                      for (int z = 0; z <= param_Footer.GetUpperBound(0); z++)
                      {
                          if (Convert.ToInt32(param_Footer[z].Split('|')[0]) == i)
                          {
                              try
                              {
                                  if (rep.RepDef.ReportFooter.SQLQueries[i].SkyDBCommandParameter != null)
                                  {
                                      rep.RepDef.ReportFooter.SQLQueries[i].SkyDBCommandParameter[_curParameter].ParameterValue =
                                          param_Footer[z].Split('|')[1];
                                  }

                                  _curParameter = _curParameter + 1;
                              }
                              catch
                              {
                              }
                          }
                      }
                  }
              }

                // Loads data only after every parameter value has been assigned above.
                rep.LoadReportData();

                //**************
                //print
                ErrorMsg = "";
                // ErrorMsg is cleared before printing, so a false result from Print comes back
                // with an empty message.
                var result = rep.Print();
                rep = null;
                return result;
            }
            catch (Exception e1)
            {
                // Exceptions from definition lookup, parameter parsing, data loading or printing
                // all end here as false with their message.
                ErrorMsg = e1.Message;
                try
                {
                    //*********
                    //cleanup
                    rep = null;
                }
                catch (Exception)
                {
                    throw;
                }
                return false;
            }
        }
    }
}
