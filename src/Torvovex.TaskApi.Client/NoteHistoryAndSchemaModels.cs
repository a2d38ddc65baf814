#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
namespace Torvovex.TaskApi.Client
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EntityNoteCreateModel 
    {
    
        [Newtonsoft.Json.JsonPropertyAttribute("staffMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? StaffMemberId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("followUpId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? FollowUpId { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class EntityNoteGetModel 
    {
    
        [Newtonsoft.Json.JsonPropertyAttribute("staffMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? StaffMemberId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? Id { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("followUpId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? FollowUpId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("createdDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? CreatedDate { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HistoryCreateModel 
    {
    
        [Newtonsoft.Json.JsonPropertyAttribute("details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Details { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("staffMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? StaffMemberId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("noteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? NoteId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("reminderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? ReminderId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("isCreation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsCreation { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("operationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? OperationId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("followUpId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? FollowUpId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("statusChangeReasonId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? StatusChangeReasonId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("taskId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? TaskId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("leadId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? LeadId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("callId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? CallId { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HistoryGetModel 
    {
    
        [Newtonsoft.Json.JsonPropertyAttribute("details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Details { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("staffMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? StaffMemberId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("noteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? NoteId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("reminderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? ReminderId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("isCreation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsCreation { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("operationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? OperationId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("followUpId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? FollowUpId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("statusChangeReason", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public StatusChangeReasonGetModel StatusChangeReason { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? Id { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("createdDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? CreatedDate { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("taskId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? TaskId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("callId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CallId { get; set; }
    
        [Newtonsoft.Json.JsonPropertyAttribute("leadId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? LeadId { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class JsonSchemaGetModel 
    {
    
        [Newtonsoft.Json.JsonPropertyAttribute("jsonSchema", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string JsonSchema { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("uiSchema", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string UiSchema { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Always)]
        public long Id { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("version", Required = Newtonsoft.Json.Required.Always)]
        public int Version { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("entityType", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string EntityType { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("brandId", Required = Newtonsoft.Json.Required.Always)]
        public long BrandId { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("createdAt", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTime CreatedAt { get; set; } = default!;
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class JsonSchemaManipulationModel 
    {
    
        [Newtonsoft.Json.JsonPropertyAttribute("jsonSchema", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string JsonSchema { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("uiSchema", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string UiSchema { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("entityType", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string EntityType { get; set; } = default!;
    
        [Newtonsoft.Json.JsonPropertyAttribute("brandId", Required = Newtonsoft.Json.Required.Always)]
        public long BrandId { get; set; } = default!;
    
    }

}

#pragma warning restore 108
#pragma warning restore 114
#pragma warning restore 472
#pragma warning restore 612
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 8073
#pragma warning restore 3016
#pragma warning restore 8603
#pragma warning restore 8604
#pragma warning restore 8625
