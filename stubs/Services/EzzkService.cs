// Stand-in of the central register of conversion records (EZZK): numbers evidence numbers for the person of an IAM token and keeps the records it receives in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using D.Convert.Common.EzzkSvcRef;

namespace DConvert.Services
{
    public class EzzkService : IEZZKService
    {
        const string NumberUri = "https://data.gov.sk/id/egov/conversion-record/";

        static readonly object gate = new object();

        /// <summary>
        /// For each person (IAM login), the numbers issued and not yet used by a record or consumed.
        /// </summary>
        static readonly Dictionary<string, List<string>> outstanding = new Dictionary<string, List<string>>();

        /// <summary>
        /// The folder of the received records (setting EzzkRecords, relative to the program's folder); it also holds
        /// the last number issued, so that numbers stay unique across starts.
        /// </summary>
        public static string Records => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StandInServices.Setting("EzzkRecords"));

        public GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg GetConversionRecordEvidenceNumber(GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request)
        {
            var response = new GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg { Container = new ContainerRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg() };
            string person = Person();
            lock (gate)
            {
                List<string> numbers = person == null ? null : Outstanding(person);
                if (person == null)
                    response.Container.Result = new ResultOfArrayOfConversionRecordEvidenceNumberListss6lzcPg { Code = 401, Description = "Chýba platný token IAM." };
                else if (numbers.Count > 0)
                    response.Container.Result = new ResultOfArrayOfConversionRecordEvidenceNumberListss6lzcPg { Code = 113, Description = "Osoba má nespotrebované evidenčné číslo " + numbers[0] + "." };
                else
                {
                    int amount = Math.Max(1, request?.Container?.EvidenceNumberAmount ?? 1);
                    numbers.AddRange(Enumerable.Range(0, amount).Select(i => NextNumber()));
                    response.Container.Result = new ResultOfArrayOfConversionRecordEvidenceNumberListss6lzcPg
                    {
                        Code = 0,
                        Object = new ObjectOfArrayOfConversionRecordEvidenceNumberListss6lzcPg { Data = numbers.Select(n => new ConversionRecordEvidenceNumberList { ConversionRecordEvidenceNumber = n }).ToList() }
                    };
                }
            }
            return response;
        }

        /// <summary>
        /// Consumes the given outstanding number of the person, or all of them when none is given.
        /// </summary>
        public ConsumeConversionRecordEvidenceNumberRespOfanyType ConsumeConversionRecordEvidenceNumber(ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request)
        {
            string person = Person();
            string number = Number(request?.Container?.Object?.ConversionRecordEvidenceNumber);
            lock (gate)
            {
                if (person == null)
                    return Consumed(401, "Chýba platný token IAM.");
                if (number == null)
                    Outstanding(person).Clear();
                else if (!Outstanding(person).Remove(number))
                    return Consumed(404, "Osoba nemá nespotrebované evidenčné číslo " + number + ".");
            }
            return Consumed(0, null);
        }

        /// <summary>
        /// Keeps the record (the attachment whose Id is its evidence number) in the records folder and marks the
        /// number used.
        /// </summary>
        public ReceiveConversionRecordRespOfanyType ReceiveConversionRecord(ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM request)
        {
            string person = Person();
            ObjectOfstring record = request?.Container?.ObjectDataList?.FirstOrDefault();
            string number = Number(record?.Id);
            lock (gate)
            {
                if (person == null)
                    return Received(401, "Chýba platný token IAM.");
                if (number == null || !Outstanding(person).Contains(number))
                    return Received(404, "Evidenčné číslo " + record?.Id + " nie je vydané tejto osobe alebo je už použité.");
                byte[] data;
                try
                {
                    data = Convert.FromBase64String(record.Data ?? "");
                }
                catch (FormatException)
                {
                    return Received(400, "Záznam nie je v kódovaní Base64.");
                }
                if (data.Length == 0)
                    return Received(400, "Záznam je prázdny.");
                Directory.CreateDirectory(Records);
                File.WriteAllBytes(Path.Combine(Records, number + (record.Mimetype == "application/x-xades_zep" ? ".xml" : ".asics")), data);
                Outstanding(person).Remove(number);
            }
            return Received(0, null);
        }

        /// <summary>
        /// The login of the IAM token that the request carries in its IamTokenDescriptor cookie, or null.
        /// </summary>
        static string Person()
        {
            var http = OperationContext.Current.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out object property) ? (HttpRequestMessageProperty)property : null;
            string token = (http?.Headers["Cookie"] ?? "").Split(';').Select(c => c.Split(new[] { '=' }, 2))
                .Where(c => c.Length == 2 && c[0].Trim() == "IamTokenDescriptor").Select(c => c[1].Trim()).FirstOrDefault();
            return token != null && IamService.Tokens.TryGetValue(token, out string login) ? login : null;
        }

        static List<string> Outstanding(string person)
        {
            if (!outstanding.TryGetValue(person, out List<string> numbers))
                outstanding[person] = numbers = new List<string>();
            return numbers;
        }

        /// <summary>
        /// The number without the URI that the program may put before it.
        /// </summary>
        static string Number(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                return null;
            return number.StartsWith(NumberUri, StringComparison.OrdinalIgnoreCase) ? number.Substring(NumberUri.Length) : number;
        }

        static string NextNumber()
        {
            Directory.CreateDirectory(Records);
            string last = Path.Combine(Records, "last-number.txt");
            long next = (File.Exists(last) ? long.Parse(File.ReadAllText(last).Trim()) : 0) + 1;
            File.WriteAllText(last, next.ToString());
            return DateTime.Now.Year + "-" + next.ToString("D6");
        }

        static ConsumeConversionRecordEvidenceNumberRespOfanyType Consumed(int code, string description)
        {
            return new ConsumeConversionRecordEvidenceNumberRespOfanyType { Container = new ContainerRespOfanyType { Result = new ResultOfanyType { Code = code, Description = description } } };
        }

        static ReceiveConversionRecordRespOfanyType Received(int code, string description)
        {
            return new ReceiveConversionRecordRespOfanyType { Container = new ContainerRespOfanyType { Result = new ResultOfanyType { Code = code, Description = description } } };
        }

        public Task<GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg> GetConversionRecordEvidenceNumberAsync(GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request) => Task.FromResult(GetConversionRecordEvidenceNumber(request));

        public Task<ReceiveConversionRecordRespOfanyType> ReceiveConversionRecordAsync(ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM request) => Task.FromResult(ReceiveConversionRecord(request));

        public Task<ConsumeConversionRecordEvidenceNumberRespOfanyType> ConsumeConversionRecordEvidenceNumberAsync(ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request) => Task.FromResult(ConsumeConversionRecordEvidenceNumber(request));

        /// <summary>
        /// The register's interface also offers reading records and registering the person
        /// performing the conversion; here these operations, and GetOptions, only end in a
        /// FaultException.
        /// </summary>
        public GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g GetConversionRecord(GetConversionRecordReqOfZiadostVypisAP_Pvyx3g request) => throw NotHere();

        public Task<GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g> GetConversionRecordAsync(GetConversionRecordReqOfZiadostVypisAP_Pvyx3g request) => throw NotHere();

        public GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8 GetConversionRecordInformationPurpose(GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 request) => throw NotHere();

        public Task<GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8> GetConversionRecordInformationPurposeAsync(GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 request) => throw NotHere();

        public PersonPerformingConversionRegistrationResp PersonPerformingConversionRegistration(PersonPerformingConversionRegistrationReq request) => throw NotHere();

        public Task<PersonPerformingConversionRegistrationResp> PersonPerformingConversionRegistrationAsync(PersonPerformingConversionRegistrationReq request) => throw NotHere();

        public void GetOptions() => throw NotHere();

        public Task GetOptionsAsync() => throw NotHere();

        static FaultException NotHere() => new FaultException("The stand-in EZZK service provides the evidence numbers and the receiving of records only.");
    }
}
