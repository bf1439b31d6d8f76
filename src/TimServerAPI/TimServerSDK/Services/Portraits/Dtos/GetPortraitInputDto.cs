namespace TimServerSDK.Services.Portraits.Dtos
{
    public class GetPortraitInputDto
    { 
        public string[] To_Account { get; set; }//请求获取哪些 UserID 的资料
        public string[] TagList { get; set; }//请求获取哪些资料字段，详细字段请参见 资料字段说明文档
    }
}
