#pragma warning disable CS1591

namespace GetCreditLimit {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebService1Soap")]
    public interface WebService1Soap {
        
        // CODEGEN: Generating message contract since operation HelloWorld is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.HelloWorldResponse> HelloWorldAsync(GetCreditLimit.HelloWorldRequest request);
        
        // CODEGEN: Generating message contract since operation GetCCTypeList is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCCTypeList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.GetCCTypeListResponse> GetCCTypeListAsync(GetCreditLimit.GetCCTypeListRequest request);
        
        // CODEGEN: Generating message contract since operation GetConsultantList is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetConsultantList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.GetConsultantListResponse> GetConsultantListAsync(GetCreditLimit.GetConsultantListRequest request);
        
        // CODEGEN: Generating message contract since operation GetCustomerList is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCustomerList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.GetCustomerListResponse> GetCustomerListAsync(GetCreditLimit.GetCustomerListRequest request);
        
        // CODEGEN: Generating message contract since operation GetCreditLimit is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCreditLimit", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.GetCreditLimitResponse> GetCreditLimitAsync(GetCreditLimit.GetCreditLimitRequest request);
        
        // CODEGEN: Generating message contract since operation GetCreditLimit_Enhance is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCreditLimit_Enhance", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.GetCreditLimit_EnhanceResponse> GetCreditLimit_EnhanceAsync(GetCreditLimit.GetCreditLimit_EnhanceRequest request);
        
        // CODEGEN: Generating message contract since operation SirImportXml is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SirImportXml", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.SirImportXmlResponse> SirImportXmlAsync(GetCreditLimit.SirImportXmlRequest request);
        
        // CODEGEN: Generating message contract since operation GetCustomerGuid is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCustomerGuid", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCreditLimit.GetCustomerGuidResponse> GetCustomerGuidAsync(GetCreditLimit.GetCustomerGuidRequest request);
    }
}

#pragma warning restore CS1591
