/*
 * Defines string names for the enrollment-servers key and for the fields of a self-enrollment
 * record, covering invitation hash, user, hostname, hostname override, agent IP, subnet and MAC,
 * and result. All of them are plain string constants compiled into their callers.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class EnrollmentServerConsts
    {
        public const string P_K_ENROLLMENTSERVERS = "EnrollmentServers";

        // Wyse self-enrollment constants, from CPolicy.h
        public const string SELF_ENROLLMENT_INVITATION_HASH = "InvitationHash";
        public const string SELF_ENROLLMENT_USER = "User";
        public const string SELF_ENROLLMENT_HOSTNAME = "Hostname";
        public const string SELF_ENROLLMENT_OVERRIDEHOSTNAME = "OverrideHostname";
        public const string SELF_ENROLLMENT_AGENT_IP = "AgentIP";
        public const string SELF_ENROLLMENT_AGENT_SUBNET = "AgentSubnet";
        public const string SELF_ENROLLMENT_AGENT_MAC = "AgentMAC";
        public const string SELF_ENROLLMENT_RESULT = "Result";
    }
}
