/*
 * Calls two operations of a SOAP web service without a prebuilt proxy. Each public method
 * downloads the service's WSDL and turns it into CodeDom classes with ServiceDescriptionImporter.
 * It then compiles those classes into an in-memory assembly with the C# compiler and invokes the
 * named operation on the first service's type by reflection. The two methods run the same pipeline
 * independently and share no state, so every call fetches and compiles the proxy again.
 */
using System;
namespace LiveHelp
{
    class ServiceConsumer
    {
        /// <summary>
        /// Returns whatever the remote CreateTempAccount operation returns for the four arguments,
        /// passed in this order. Returns an empty string when the import reports warnings or the
        /// generated type has no method of that name. Network, parsing and remote failures are not
        /// caught here and propagate as exceptions.
        /// </summary>
        public string CreateTempAccount(string UserName, string UserPass, string AccessKey, string SRCKey)
        {
            // Stays empty unless the matching operation is found and invoked.
            string methodResult = string.Empty;
            String serviceDescriptionUrl = "https://services.example/LiveHelpMidService/LHService.asmx";

            // Build a File DownloadRequest for the WSDL
            System.Uri uri = new System.Uri(serviceDescriptionUrl + "?WSDL");
            // Appending ?WSDL to an .asmx endpoint makes ASP.NET web services return the service
            // description document.
            System.Net.WebRequest webRequest = System.Net.WebRequest.Create(uri);

            //Download the WSDL
            System.IO.Stream stream = webRequest.GetResponse().GetResponseStream();

            // Create a service description importer
            System.Web.Services.Description.ServiceDescription sd = System.Web.Services.Description.ServiceDescription.Read(stream);
            // Read has fully parsed the stream by this point, so the response can be released.
            stream.Close();
            // Only the first service in the description is used, and its name is later looked up
            // as the proxy class in the compiled assembly. A description with no services fails
            // here.
            String serviceName = sd.Services[0].Name;
            System.Web.Services.Description.ServiceDescriptionImporter serviceDescriptionImporter = new System.Web.Services.Description.ServiceDescriptionImporter();
            // With empty config-key and base-URL arguments, the generated proxy keeps the endpoint
            // address given in the WSDL.
            serviceDescriptionImporter.AddServiceDescription(sd, string.Empty, string.Empty);
            serviceDescriptionImporter.ProtocolName = "Soap";

            // Data types in the proxy get properties rather than public fields.
            serviceDescriptionImporter.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;
            System.CodeDom.CodeNamespace codeNamespace = new System.CodeDom.CodeNamespace();
            System.CodeDom.CodeCompileUnit codeCompileUnit = new System.CodeDom.CodeCompileUnit();
            // Import fills this namespace, and the compile step reads the unit that holds it.
            // Because the namespace has no name, the proxy class sits at global scope, so GetType
            // needs no prefix.
            codeCompileUnit.Namespaces.Add(codeNamespace);
            System.Web.Services.Description.ServiceDescriptionImportWarnings importWarnings = serviceDescriptionImporter.Import(codeNamespace, codeCompileUnit);

            // Import returns warning flags, and zero means a clean import. Any flag skips
            // compilation and leaves the empty result.
            if (importWarnings == 0)
            {
                System.IO.StringWriter sw = new System.IO.StringWriter(System.Globalization.CultureInfo.CurrentCulture);
                Microsoft.CSharp.CSharpCodeProvider CSprovider = new Microsoft.CSharp.CSharpCodeProvider();
                // Renders C# source text into sw, but the compile below works from the CodeDom
                // tree, not from this text.
                CSprovider.GenerateCodeFromNamespace(codeNamespace, sw, new System.CodeDom.Compiler.CodeGeneratorOptions());
                // The generated proxy builds on web-service client and XML serialization types,
                // hence these two references.
                string[] assemblyReferences = new string[2] { "System.Web.Services.dll", "System.Xml.dll" };
                System.CodeDom.Compiler.CompilerParameters param = new System.CodeDom.Compiler.CompilerParameters(assemblyReferences);
                param.GenerateExecutable = false;
                param.GenerateInMemory = true;
                param.TreatWarningsAsErrors = false;
                param.WarningLevel = 4;
                System.CodeDom.Compiler.CompilerResults results = CSprovider.CompileAssemblyFromDom(param, new[] { codeCompileUnit });
                System.Reflection.Assembly assembly = results.CompiledAssembly;
                // Finds the proxy class by the service name taken from the WSDL.
                Type service = assembly.GetType(serviceName);
                System.Reflection.MethodInfo[] methodInfo = service.GetMethods();
                // Takes the first public method whose name matches exactly, so Begin, End or Async
                // variants of the operation do not match.
                foreach (System.Reflection.MethodInfo aMethodInfo in methodInfo)
                {
                    if (aMethodInfo.Name == "CreateTempAccount")
                    {
                        object[] args = new object[] { UserName , UserPass , AccessKey , SRCKey };
                        // A new proxy instance is created for each call. The cast requires the
                        // operation to return a string or null.
                        methodResult = (string)aMethodInfo.Invoke(Activator.CreateInstance(service), args);
                        break;
                    }
                }
            }
            return methodResult;
        }
        /// <summary>
        /// Runs the same download, import and compile steps again, then invokes
        /// CheckIsPermanentAccount with the single account id. It returns that string, or an empty
        /// one when the import warns or the method is absent.
        /// </summary>
        public string CheckIsPermanentAccount(string AccountId)
        {
            string methodResult = string.Empty;
            String serviceDescriptionUrl = "https://services.example/LiveHelpMidService/LHService.asmx";

            // Build a File DownloadRequest for the WSDL
            System.Uri uri = new System.Uri(serviceDescriptionUrl + "?WSDL");
            System.Net.WebRequest webRequest = System.Net.WebRequest.Create(uri);

            //Download the WSDL
            System.IO.Stream stream = webRequest.GetResponse().GetResponseStream();

            // Create a service description importer
            System.Web.Services.Description.ServiceDescription sd = System.Web.Services.Description.ServiceDescription.Read(stream);
            stream.Close();
            String serviceName = sd.Services[0].Name;
            System.Web.Services.Description.ServiceDescriptionImporter serviceDescriptionImporter = new System.Web.Services.Description.ServiceDescriptionImporter();
            serviceDescriptionImporter.AddServiceDescription(sd, string.Empty, string.Empty);
            serviceDescriptionImporter.ProtocolName = "Soap";

            serviceDescriptionImporter.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;
            System.CodeDom.CodeNamespace codeNamespace = new System.CodeDom.CodeNamespace();
            System.CodeDom.CodeCompileUnit codeCompileUnit = new System.CodeDom.CodeCompileUnit();
            codeCompileUnit.Namespaces.Add(codeNamespace);
            System.Web.Services.Description.ServiceDescriptionImportWarnings importWarnings = serviceDescriptionImporter.Import(codeNamespace, codeCompileUnit);

            if (importWarnings == 0)
            {
                System.IO.StringWriter sw = new System.IO.StringWriter(System.Globalization.CultureInfo.CurrentCulture);
                Microsoft.CSharp.CSharpCodeProvider CSprovider = new Microsoft.CSharp.CSharpCodeProvider();
                CSprovider.GenerateCodeFromNamespace(codeNamespace, sw, new System.CodeDom.Compiler.CodeGeneratorOptions());
                string[] assemblyReferences = new string[2] { "System.Web.Services.dll", "System.Xml.dll" };
                System.CodeDom.Compiler.CompilerParameters param = new System.CodeDom.Compiler.CompilerParameters(assemblyReferences);
                param.GenerateExecutable = false;
                param.GenerateInMemory = true;
                param.TreatWarningsAsErrors = false;
                param.WarningLevel = 4;
                System.CodeDom.Compiler.CompilerResults results = CSprovider.CompileAssemblyFromDom(param, new[] { codeCompileUnit });
                System.Reflection.Assembly assembly = results.CompiledAssembly;
                Type service = assembly.GetType(serviceName);
                System.Reflection.MethodInfo[] methodInfo = service.GetMethods();
                foreach (System.Reflection.MethodInfo aMethodInfo in methodInfo)
                {
                    if (aMethodInfo.Name == "CheckIsPermanentAccount")
                    {
                        object[] args = new object[] { AccountId };
                        // Invocation works the same way as in CreateTempAccount, with a
                        // one-element argument array matching the operation's single parameter.
                        methodResult = (string)aMethodInfo.Invoke(Activator.CreateInstance(service), args);
                        break;
                    }
                }
            }
            // An empty string here cannot tell an import warning apart from a missing method or an
            // empty remote answer.
            return methodResult;
        }
    }
}
