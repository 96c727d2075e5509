/*
 * Defines the WCF web contract for a local face service, exposed as JSON over HTTP. It covers
 * person records (create, read, update, delete, re-computing stored face features, removing one
 * face) and face detection and identification, which can take raw image bytes, a base64 image or a
 * base64 feature. Persons are addressed by groupId plus personId on every route. Read and delete
 * routes use GET, with arguments bound from query-string placeholders in the UriTemplate. POST
 * routes use WrappedRequest, so the JSON body is one object whose member names match the parameter
 * names, for example {"groupId":"g1","personId":"p1","name":"A","imgData":[...]}.
 */
using Velraren.SignIn.LocalFaceEngine.Models;
using log4net;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web.Script.Serialization;
namespace Velraren.SignIn.LocalFaceEngine.Services
{
    /// <summary>
    /// Each OperationContract method becomes one service operation, and WebInvoke maps it to an
    /// HTTP verb and route. Any change to a parameter name therefore changes the wire format: the
    /// query placeholder must still match it on GET routes, and clients must send the new JSON
    /// member name on POST routes. The C# default values (such as 0.2f and 5) apply to direct calls
    /// through the interface. They are not part of what the HTTP binding reads from a request.
    /// </summary>
    [ServiceContract]
    public interface IFaceService
    {
        #region person管理
        // 创建person
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.WrappedRequest, UriTemplate = "/person/create", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        WarpedResult<Person> CreatePerson(string groupId, string personId, string name, byte[] imgData, string personTag = "");
        // 获取person
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "GET", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, UriTemplate = "/person/get?groupId={groupId}&personId={personId}", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        WarpedResult<Person> GetPerson(string groupId, string personId);
        // 更新person
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.WrappedRequest, UriTemplate = "/person/update", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        ActionResult UpdatePerson(string groupId, string personId, string name, string personTag);
        // 删除person
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "GET", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, UriTemplate = "/person/delete?groupId={groupId}&personId={personId}", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        ActionResult DeletePerson(string groupId, string personId);
        // 重新索引取所有的face，重新计算face feature，然后再做索引
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "GET", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, UriTemplate = "/person/refreshface?groupId={groupId}&personId={personId}", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        ActionResult RefreshPersonFace(string groupId, string personId);
        // 删除单个person下面的face
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "GET", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, UriTemplate = "/person/deleteface?groupId={groupId}&personId={personId}&faceId={faceId}", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        ActionResult DeletePersonFace(string groupId, string personId, string faceId);

        #endregion

        // 人脸检测
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.WrappedRequest, UriTemplate = "/facedetect", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        WarpedResult<List<Face>> FaceDetect(byte[] imgData);

        // 人脸识别
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.WrappedRequest, UriTemplate = "/faceidentify", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        WarpedResult<List<FaceIdentifyResult>> FaceIdentify(byte[] imgData,string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5);

        /// <summary>
        /// This overload has the same C# name as the byte[] FaceIdentify. WCF needs each operation
        /// in a contract to have a distinct name, so the Name gives it a separate operation bound
        /// to /faceidentifybase64. It takes the image as a base64 string and returns the same
        /// candidate list shape.
        /// </summary>
        [OperationContract(Name = "FaceIdentifyBase64")]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.WrappedRequest, UriTemplate = "/faceidentifybase64", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        WarpedResult<List<FaceIdentifyResult>> FaceIdentify(string base64Image, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5);

        /// <summary>
        /// Identifies from an already computed face feature, supplied as base64, instead of from an
        /// image. Unlike the image variants, it returns a single FaceIdentifyResult rather than a
        /// list, though it takes the same threshold and maximum-candidate arguments.
        /// </summary>
        [OperationContract(Name = "FaceFeatureIdentify")]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.WrappedRequest, UriTemplate = "/facefeatureidentify", RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        WarpedResult<FaceIdentifyResult> FaceFeatureIdentify(string featureBase64, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5);
    }
}
