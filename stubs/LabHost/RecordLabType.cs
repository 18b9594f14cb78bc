// Stand-in for the lab app host's RecordLabType: the kinds of lab record. The lab detail page writes History (a started lab),
// Downloaded and Collect (a favourite); the record lists read the same kinds under their tab names, and some of their searches
// by number, so the names of one kind share its value: 0 labs started (实验, 近期实验), 1 practice (练习, 最近开发实验),
// 2 downloaded labs, 3 downloaded videos, 4-6 the exam lists, 7 favourite labs (Lab), 8 favourite study items.
public enum RecordLabType
{
    实验 = 0,
    History = 实验,
    近期实验 = 实验,
    练习 = 1,
    最近开发实验 = 练习,
    下载实验 = 2,
    Downloaded = 下载实验,
    下载视频 = 3,
    视频 = 下载视频,
    收藏实验 = 4,
    浏览记录 = 5,
    考试记录 = 6,
    Lab = 7,
    Collect = Lab,
    Study = 8,
}
