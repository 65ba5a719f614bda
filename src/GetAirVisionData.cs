/*
 * Turns named input parameters into an AQS XML submission built from the AirVision web service.
 * Execute finds each input by name and keeps it in a field. It asks the service for every
 * available parameter tag and keeps those selected by pipe-separated agency, site or parameter
 * codes. It then requests data for a date window, fills a header template loaded from
 * configuration, and returns the outcome as a parameter named "AQS.xml". The fields are reassigned
 * at the start of every Execute call, and AddAQSParameterTag reads DurationCode from them, so it
 * only works after Execute has assigned it.
 */
using DataFlow.Component.Interface;
using Node.AirVision.AirVision;
using Node.Core;
using Node.Core.API;
using Node.Core.Configurations;
using Node.Core.Data;
using Node.Lib.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Node.AirVision
{
   public class GetAirVisionData :IActionComponent
    {

        public string AliasName
        {
            get;
            set;
        }

        #region Variables

        /// <summary>
        /// Each field is null when no input of that name was supplied; GetValue turns that null
        /// into null, which string.Concat later turns into an empty string.
        /// </summary>
        IActionParameter AirVisionURL = null;
        IActionParameter AQSXMLSchemaVersion = null;
        IActionParameter DurationCode = null;
        IActionParameter StartTime = null;
        IActionParameter EndTime = null;
        IActionParameter SendOnlyQAData = null;
        IActionParameter SendRATransactions = null;
        IActionParameter SendRBTransactions = null;
        IActionParameter SendRDTransactions = null;
        IActionParameter SendRPTransactions = null;

        IActionParameter AuthorName = null;
        IActionParameter OrganizationName = null;
        IActionParameter DocumentTitle = null;
        IActionParameter AQSUserID = null;
        IActionParameter AQSScreeningGroup = null;
        IActionParameter AQSFinalProcessingStep = null;
        IActionParameter AQSPayloadTypeProperty = null;
        IActionParameter AQSSchemaVersion = null;
        IActionParameter AQSLoadOptions = null;
        IActionParameter PayloadOperation = null;
        IActionParameter AgencyCode = null;
        IActionParameter SiteCode = null;
        IActionParameter ParameterCode = null;
        #endregion
      


        /// <summary>
        /// Makes two service round trips, GetAQSParameters then GetAQSXmlData, before the template
        /// is loaded, so a template failure is only seen after both calls have run.
        /// </summary>
        public IActionParameter Execute(List<IActionParameter> input, IActionOperationLog operationLog)
        {
            ActionParameter output = new ActionParameter();
            output.ParameterName = "AQS.xml";

            // Lookups ignore case and surrounding spaces, so an input named " airvisionurl" still
            // matches.
            AirVisionURL = GetActionParameter(input, "AirVisionURL");
            AQSXMLSchemaVersion = GetActionParameter(input, "AQSXMLSchemaVersion");
            DurationCode = GetActionParameter(input, "DurationCode");
            StartTime = GetActionParameter(input, "StartTime");
            EndTime = GetActionParameter(input, "EndTime");
            SendOnlyQAData = GetActionParameter(input, "SendOnlyQAData");
            SendRATransactions = GetActionParameter(input, "SendRATransactions");
            SendRBTransactions = GetActionParameter(input, "SendRBTransactions");
            SendRDTransactions = GetActionParameter(input, "SendRDTransactions");
            SendRPTransactions = GetActionParameter(input, "SendRPTransactions");

            AuthorName = GetActionParameter(input, "AuthorName");
            OrganizationName = GetActionParameter(input, "OrganizationName");
            DocumentTitle = GetActionParameter(input, "DocumentTitle");
            AQSUserID = GetActionParameter(input, "AQSUserID");
            AQSScreeningGroup = GetActionParameter(input, "AQSScreeningGroup");
            AQSFinalProcessingStep = GetActionParameter(input, "AQSFinalProcessingStep");
            AQSPayloadTypeProperty = GetActionParameter(input, "AQSPayloadTypeProperty");
            AQSSchemaVersion = GetActionParameter(input, "AQSSchemaVersion");
            AQSLoadOptions = GetActionParameter(input, "AQSLoadOptions");
            PayloadOperation = GetActionParameter(input, "PayloadOperation");
            AgencyCode = GetActionParameter(input, "AgencyCode");
            SiteCode = GetActionParameter(input, "SiteCode");
            ParameterCode = GetActionParameter(input, "ParameterCode");

            // string.Concat(null) yields "", so a missing input becomes the one-item array [""];
            // "A|B" becomes ["A","B"].
            string[] agencyCodes = string.Concat(GetValue(AgencyCode)).Split('|');
            string[] siteCodes = string.Concat(GetValue(SiteCode)).Split('|');
            string[] parameterCodes = string.Concat(GetValue(ParameterCode)).Split('|');
            bool addAll = false;
            // Only when all three code lists are empty does every tag offered by the service get
            // requested.
            if (agencyCodes.Length == 1 && agencyCodes[0].Equals("") && siteCodes.Length == 1 && siteCodes[0].Equals("") && parameterCodes.Length == 1 && parameterCodes[0].Equals(""))
            {
                addAll = true;
            }

            AQSXmlService proxy = new AQSXmlService();
            // The configured default URL set by the constructor stays in place unless AirVisionURL
            // has a non-empty value.
            proxy.Url = (string.Concat(GetValue(AirVisionURL)).Equals("") ? proxy.Url : string.Concat(GetValue(AirVisionURL)));

            // Falls back to the settings URL when the current URL is still empty.
            if (string.IsNullOrEmpty(proxy.Url) && !string.IsNullOrEmpty(Node.AirVision.Properties.Settings.Default.Node_AirVision_AirVision_AQSXmlService))
            {
                proxy.Url = Node.AirVision.Properties.Settings.Default.Node_AirVision_AirVision_AQSXmlService;
            }
            AQSParameterInformation[] tags = proxy.GetAQSParameters();
            AQSWebServiceArgument arg = new AQSWebServiceArgument();

            // Any value other than "FALSE", ignoring case, counts as true, including a missing
            // input or text such as "no".
            arg.SendRDTransactions = (string.Concat(GetValue(SendRDTransactions)).ToUpper() == "FALSE" ? false : true);
            arg.SendRBTransactions = (string.Concat(GetValue(SendRBTransactions)).ToUpper() == "FALSE" ? false : true);
            arg.SendRATransactions = (string.Concat(GetValue(SendRATransactions)).ToUpper() == "FALSE" ? false : true);
            arg.SendRPTransactions = (string.Concat(GetValue(SendRPTransactions)).ToUpper() == "FALSE" ? false : true);
            arg.SendOnlyQAData = (string.Concat(GetValue(SendOnlyQAData)).ToUpper() == "FALSE" ? false : true);
            arg.SendOnlyQAData = false;

            #region set dates

            // By default the window runs from seven days ago to now; each bound is replaced
            // separately if its input parses as a date under the current culture.
            DateTime startTime = DateTime.Now.AddDays(-7);
            DateTime endTime = DateTime.Now;
            DateTime parsedTime;
            startTime = DateTime.TryParse(string.Concat(GetValue(StartTime)), out parsedTime) ? parsedTime : startTime;
            endTime = DateTime.TryParse(string.Concat(GetValue(EndTime)), out parsedTime) ? parsedTime : endTime;
            arg.StartTime = startTime;
            // The XmlSerializer writes StartTime and EndTime only when their Specified flags are
            // true.
            arg.StartTimeSpecified = true;
            arg.EndTime = endTime;
            arg.EndTimeSpecified = true;
            #endregion

            // An empty or missing AQSXMLSchemaVersion input gives "2.2".
            arg.AQSXMLSchemaVersion = (string.Concat(GetValue(AQSXMLSchemaVersion)).Equals("") ? "2.2" : string.Concat(GetValue(AQSXMLSchemaVersion)));
            arg.CompressPayload = true;
            List<AQSParameterTag> finalTags = new List<AQSParameterTag>();
            // A tag is selected when any one of its three codes appears in the matching list. With
            // AgencyCode "X" and the other two inputs empty, a tag with agency "X" is kept. A tag
            // with agency "Y" and site "S1" is dropped. However, a tag whose own site code is ""
            // is kept, because the empty list holds "".
            foreach (AQSParameterInformation par in tags)
            {
                if (agencyCodes.Contains(par.AgencyCode) || siteCodes.Contains(par.SiteCode) || parameterCodes.Contains(par.ParameterCode))
                {
                    finalTags.Add(AddAQSParameterTag(par));
                }
                else
                {
                    if (addAll)
                    {
                        finalTags.Add(AddAQSParameterTag(par));
                    }
                }
            }
            arg.Tags = finalTags.ToArray();

            AQSXmlResultData result = proxy.GetAQSXmlData(arg);

            // Throws if the template cannot be loaded or parsed, after logging the failure.
            XElement AQSTemplate = GetAQSTemplate(operationLog);

            XNamespace hdr = "http://www.exchangenetwork.net/schema/header/2";
            
          // The template must contain each of these header elements; FirstOrDefault returns null
          // for a missing one and setting Value on it throws.
          AQSTemplate.Descendants(hdr + "AuthorName").FirstOrDefault().Value =   string.Concat(GetValue(AuthorName));
            AQSTemplate.Descendants(hdr + "OrganizationName").FirstOrDefault().Value = string.Concat(GetValue(OrganizationName));
            AQSTemplate.Descendants(hdr + "DocumentTitle").FirstOrDefault().Value = string.Concat(GetValue(DocumentTitle));
            AQSTemplate.Descendants(hdr + "DataFlowName").FirstOrDefault().Value = "AQS";
            AQSTemplate.Descendants(hdr + "ApplicationUserIdentifier").FirstOrDefault().Value = string.Concat(GetValue(AQSUserID));

            // Written in invariant culture as year-month-day, a literal T, then 24-hour time with
            // no offset.
            string date = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            AQSTemplate.Descendants(hdr + "CreationDateTime").FirstOrDefault().Value = date;


            // Each Property is matched by its PropertyName text; the template needs one Property
            // for each of these four names, each with a PropertyValue child.
            XElement property = AQSTemplate.Descendants(hdr + "Property").Where(x => x.Element(hdr + "PropertyName").Value == "AQS.ScreeningGroup").FirstOrDefault();
            property.Element(hdr + "PropertyValue").Value = string.Concat(GetValue(AQSScreeningGroup));

            property = AQSTemplate.Descendants(hdr + "Property").Where(x => x.Element(hdr + "PropertyName").Value == "AQS.FinalProcessingStep").FirstOrDefault();
            property.Element(hdr + "PropertyValue").Value = string.Concat(GetValue(AQSFinalProcessingStep));

            property = AQSTemplate.Descendants(hdr + "Property").Where(x => x.Element(hdr + "PropertyName").Value == "AQS.PayloadType").FirstOrDefault();
            property.Element(hdr + "PropertyValue").Value = string.Concat(GetValue(AQSPayloadTypeProperty));

            property = AQSTemplate.Descendants(hdr + "Property").Where(x => x.Element(hdr + "PropertyName").Value == "AQS.SchemaVersion").FirstOrDefault();
            property.Element(hdr + "PropertyValue").Value = string.Concat(GetValue(AQSSchemaVersion));


            // When the service reports warnings, only the filled header is returned, with no
            // payload added.
            if (result.GenerationWarnings.Length > 0)
            {
                output.ParameterValue = AQSTemplate.ToString();
            }
            else
            {
                // Payload must be a direct child of the template root, and it must carry an
                // operation attribute whenever PayloadOperation is non-empty.
                XElement payload = AQSTemplate.Element(hdr + "Payload");
                if (!string.IsNullOrEmpty(string.Concat(GetValue(PayloadOperation))))
                {
                    payload.Attribute("operation").Value = string.Concat(GetValue(PayloadOperation));
                }
                if (!result.DocumentIsZipped)
                {
                    output.ParameterValue = result.AQSXmlDocumentText;
                
                }
                else
                {
                    WinZip utility = new WinZip();

                    // The zipped document is extracted to a string, parsed, and appended inside
                    // Payload, so the output is the header wrapping the data.
                    XElement xmlEle = XElement.Parse(utility.ExtractZipToString(result.ZipCompressedAQSXmlDocument));
                    payload.Add(xmlEle);
                    output.ParameterValue = AQSTemplate.ToString();
                }
            }

            return output;
        }
        /// <summary>
        /// Copies the three codes from the service's tag description and adds a duration code. The
        /// duration code comes from the raw DurationCode value, without GetValue's unwrapping.
        /// Appending "" turns a null value into an empty string. "7" gives "7", while a missing or
        /// non-numeric value gives "1".
        /// </summary>
        AQSParameterTag AddAQSParameterTag(AQSParameterInformation parmInfo)
        {
            AQSParameterTag tag = new AQSParameterTag();
            tag.AgencyCode = parmInfo.AgencyCode;
            tag.ParameterCode = parmInfo.ParameterCode;
            tag.SiteCode = parmInfo.SiteCode;

            int durationCode = 1;
            int parsedCode;
            durationCode = int.TryParse(DurationCode?.ParameterValue + "", out parsedCode) ? parsedCode : durationCode;
            tag.DurationCode = durationCode.ToString();
            return tag;
        }
        /// <summary>
        /// Loads the submission header template from the configuration store. On any failure it
        /// records "Failed" in the operation log and throws the failure on to Execute's caller.
        /// </summary>
        XElement GetAQSTemplate(IActionOperationLog operationLog)
        {


            // Only replaced once the configuration text parses as XML.
            XElement aqsTemplate = null;


            try
            {

                DBManager dbManager = new DBManager();
                Node.Core.Data.Interfaces.IConfigurations configRep = dbManager.GetConfigurationsDB();
                // Reads the template stored under the key "AQSTemplate_v2.xml" with type "XML".
                string val = configRep.GetConfig("AQSTemplate_v2.xml", "XML");
                aqsTemplate = XElement.Parse(val);

            }
            catch (Exception ex)
            {
                Logging logging = new Logging();
                // OperationLogID must parse as an integer, otherwise this call throws in place of
                // the original error; the bare throw keeps the original stack trace.
                logging.UpdateOperationLog(Int32.Parse(operationLog.OperationLogID), "Failed", ex.Message, operationLog.OperationName, false);
                throw;
            }
            return aqsTemplate;
        }




        #region Support Methods

        /// <summary>
        /// Compares lowercased, trimmed names and returns the first match in list order, or null
        /// when none matches.
        /// </summary>
        IActionParameter GetActionParameter(List<IActionParameter> input, string name)
        {
            name = name.ToLower().Trim();
            foreach (IActionParameter par in input)
            {
                if (par.ParameterName.ToLower().Trim() == name)
                {
                    return par;
                }
            }
            return null;
        }
        /// <summary>
        /// Unwraps one level of a parameter whose value is itself a parameter, and trims string
        /// values; non-string values are returned unchanged for callers to convert with
        /// string.Concat.
        /// </summary>
        object GetValue(IActionParameter par)
        {
            if (par == null)
            {
                return null;
            }
            object value = par.ParameterValue;

            if (par.ParameterValue is IActionParameter)
            {
                IActionParameter actionPar = (IActionParameter)par.ParameterValue;
                value = actionPar.ParameterValue;
            }

            if (value is string)
            {
                return value.ToString().Trim();
            }

            return value;

        }
        #endregion

    }
}
