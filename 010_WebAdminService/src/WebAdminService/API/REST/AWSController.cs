/*
 * Lists AWS subnets for a template through one GET action, whose attributes map it onto the
 * GetAWSSubnetsProc process and its model. The alias lets those types, and AWSTemplateType, be
 * named through the AWSSubnetsProc prefix.
 */
using System.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using AWSSubnetsProc = RASAdminEngine.Processes.AWSSubnetsProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using System;

namespace WebAdminService.API.REST
{
    [Route("api/AWS")]
    [RASGroupController("0-Infrastructure/AWS", "Subnets")]
    [ApiController]
    public class AWSController : RASBaseController
    {
        public AWSController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Both templateId and templateType come from the query string; unlike the AVD status
        /// actions, this one declares NotFound rather than BadRequest among its responses.
        /// </summary>
        [HttpGet("Subnets")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AWSSubnet[]))]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [ProducesResponseType((int)HttpStatusCode.NotFound)]
        [RASOperation(typeof(AWSSubnetsProc.GetAWSSubnetsProcModel), typeof(AWSSubnetsProc.GetAWSSubnetsProc), "__AllParameterSets")]
        public void GetAWSSubnets([BindFromQuery]UInt32 templateId, [BindFromQuery] AWSSubnetsProc.AWSTemplateType templateType)
        { }
    }
}
