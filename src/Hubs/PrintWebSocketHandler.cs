/*
 * Handles one local WebSocket session that accepts JSON requests to list printers or print a
 * label, and answers each with a JSON ResultSet frame. OnMessage parses the envelope and switches
 * on its Action. PrintLabel parses Data as a second JSON document, resolves a printer setting from
 * the app config and hands the label to the print service. Both service references are static and
 * must be assigned before the server creates a session instance, because each handler reads them
 * without checks.
 */
using ObtaNo.Models;
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using Newtonsoft.Json;
using Serilog;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace ObtaNo.Hubs
{
    public class PrintWebSocketHandler : WebSocketBehavior
    {
        public static IPrintService _printService { get; set; }
        public static IConfigService _configService { get; set; }

        public PrintWebSocketHandler()
        {
        }
        protected override void OnOpen()
        {
            base.OnOpen();
        }
        protected override void OnClose(CloseEventArgs e)
        {
            base.OnClose(e);
        }
        protected override void OnMessage(MessageEventArgs e)
        {
            WebSocketMessageInputModel model = null;
            // Blank frames are dropped without any reply.
            if (string.IsNullOrWhiteSpace(e.Data))
            {
                return;
            }
            try
            {
                model = JsonConvert.DeserializeObject<WebSocketMessageInputModel>(e.Data);
                // A null envelope or a missing Action goes to the catch below. That catch replies
                // with IsSuccess false, echoing the Action when the envelope parsed and sending an
                // empty Action otherwise.
                if (model == null || string.IsNullOrWhiteSpace(model.Action))
                {
                    throw new Exception("无效消息");
                }
                switch (model.Action)
                {
                    case "GetPrinterList":
                        GetPrinterList().GetAwaiter().GetResult();
                        break;
                    case "PrintLabel":
                        // Data is itself a JSON string, and a null Data is replaced by an empty
                        // string. A request without usable label data is then rejected by
                        // PrintLabel's own check.
                        var input = JsonConvert.DeserializeObject<PrintLabelInputModel>(model.Data ?? string.Empty);
                        // PrintLabel catches its own errors and sends its own success or failure
                        // frame tagged with the task id, so print failures are reported there and
                        // not by the catch below.
                        PrintLabel(input);
                        break;
                    default:
                        // Unknown actions are echoed back unchanged.
                        Send(e.Data);
                        break;
                }
            }
            catch (Exception ex)
            {
                Send(JsonConvert.SerializeObject(new ResultSet
                {
                    Action = model?.Action ?? string.Empty,
                    IsSuccess = false,
                    Message = ex.Message
                }));
                Serilog.Log.Fatal(ex, "消息处理异常，内容：" + e.Data);
            }
        }
        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public async Task GetPrinterList()
        {
            List<string> printerList = _printService.GetAvailablePrinters();
            Send(JsonConvert.SerializeObject(new ResultSet
            {
                Action = "GetPrinterList",
                Data = printerList
            }));
        }
        /// <summary>
        /// 执行面单打印
        /// </summary>
        /// <param name="input"></param>
        public async Task PrintLabel(PrintLabelInputModel input)
        {
            try
            {
                if (input == null || string.IsNullOrWhiteSpace(input.LabelUrl))
                {
                    throw new Exception("打印信息错误！");
                }
                // Null name and task id become empty strings. This keeps the reply's CheckedKey
                // non-null and sends an empty name straight to the default-printer lookup.
                input.PrinterName = input.PrinterName ?? string.Empty;
                input.PrintTaskId=input.PrintTaskId ?? string.Empty;
                //获取打印机设定
                ErpPrinterSetting setting = null;
                var appConfig = _configService.GetAppConfig();
                if (!string.IsNullOrWhiteSpace(input.PrinterName))
                {//传入了打印机名称
                    setting = appConfig.PrinterSettingList.FirstOrDefault(x => x.PrinterName == input.PrinterName);
                }
                // Fallback example: a request for printer A with no saved setting for A, and
                // DefaultPrinter B that has one, prints with B's setting. If neither matches, the
                // request fails with an error.
                if (setting == null)
                {//未找到打印机设置
                    setting = appConfig.PrinterSettingList.FirstOrDefault(x => x.PrinterName == appConfig.DefaultPrinter);
                   
                }
                //再次判断打印机是否存在
                if (setting == null)
                {
                    throw new Exception("无可用打印机");
                }
                // Every layout value comes from the resolved setting. The printer actually used is
                // the setting's name, which can differ from the requested one.
                await _printService.PrintLabelAsync(input.LabelUrl, setting.PrinterName, setting.PaperSize,setting.MarginTop, setting.MarginRight, setting.MarginBottom,setting.MarginLeft, setting.ScaleMode, setting.DPI);
                // Success is sent only after the print call completes. CheckedKey echoes
                // PrintTaskId so the client can match this reply to its request.
                Send(JsonConvert.SerializeObject(new ResultSet
                {
                    Action = "PrintLabel",
                    IsSuccess = true,
                    CheckedKey=input.PrintTaskId,
                    Message = "打印成功"
                }));
            }
            catch (Exception ex)
            {
                // input is null here when validation failed on a missing payload, so the task id
                // falls back to an empty string.
                Send(JsonConvert.SerializeObject(new ResultSet
                {
                    Action = "PrintLabel",
                    IsSuccess = false,
                    CheckedKey=input?.PrintTaskId??string.Empty,
                    Message = "打印失败，"+ex.Message
                }));
                Serilog.Log.Fatal(ex, "打印面单失败，内容：" + JsonConvert.SerializeObject(input));
            }
        }
    }
}
