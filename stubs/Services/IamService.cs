// Stand-in of the IAM log-in service: the login and password in the program's settings get a token; any other gets error code CORE-003.
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Threading.Tasks;
using D.Convert.Common.IamSvcRef;

namespace DConvert.Services
{
    public class IamService : ILogInService
    {
        /// <summary>
        /// The tokens issued, each with the login it was issued to; EZZK accepts only these.
        /// </summary>
        public static readonly ConcurrentDictionary<string, string> Tokens = new ConcurrentDictionary<string, string>();

        public OutputMessageOf_LogInOutput LogIn(InputMessageOf_LogInInput request)
        {
            var password = (request?.Input as LogInInputAuthentication)?.AuthenticationInput as PasswordInput;
            if (password == null || password.Login != StandInServices.Setting("IamLogin") || password.Password != StandInServices.Setting("IamPassword"))
                return new OutputMessageOf_LogInOutput { Output = new LogInOutput { ErrorCode = "CORE-003" } };
            string token = Guid.NewGuid().ToString("N");
            Tokens[token] = password.Login;
            return new OutputMessageOf_LogInOutput { Output = new TokenLogInOutput { TokenDescriptor = token } };
        }

        public Task<OutputMessageOf_LogInOutput> LogInAsync(InputMessageOf_LogInInput request) => Task.FromResult(LogIn(request));

        public OutputMessageOf_AuthenticationTypesOutput ListAllowedAuthenticationTypes(InputMessageOf_AllowedAuthenticationTypesInput request) => throw NotHere();

        public Task<OutputMessageOf_AuthenticationTypesOutput> ListAllowedAuthenticationTypesAsync(InputMessageOf_AllowedAuthenticationTypesInput request) => throw NotHere();

        public OutputMessageOf_GetMetadataOutput GetMetadata(InputMessageOf_GetMetadataInput request) => throw NotHere();

        public Task<OutputMessageOf_GetMetadataOutput> GetMetadataAsync(InputMessageOf_GetMetadataInput request) => throw NotHere();

        static FaultException NotHere() => new FaultException("The stand-in IAM service provides LogIn only.");
    }
}
